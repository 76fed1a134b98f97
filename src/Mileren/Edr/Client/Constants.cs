namespace Mileren.Edr.Client
{
    public enum FinSubReportTypes : int
    {
        Active = 1,
        Passive = 2,
        Result = 3,
        Margin = 4,
        OperationSpend = 5,
        Result_m = 6,
        Passive_m = 7,
        Active_m = 8,
        Active_b = 9,
        Passive_b = 10,
        Result_b = 11
    }

    public enum IndicationReportEnum : int
    {
        Filled = 0,
        Empty
    }

    /// <summary>
    /// Numbering starts at 1, so default(InsertOrder) is 0 and names no member.
    /// </summary>
    public enum InsertOrder
    {
        Before = 1,
        InsteadOf,
        After
    }

    public enum MoveCause
    {
        None = 0,
        ChangeAddress = 1,
        ChangeATU = 2,
        Other = 999
    }

    /// <summary>
    /// Hex literals, but the values run 0..5 in sequence and are not bit flags.
    /// </summary>
    public enum OperationStatus
    {
        None = 0x0,
        Active = 0x1,
        Denied = 0x2,
        Cancelled = 0x3,
        ValidationRequired = 0x4,
        Edited = 0x5,
    }

    public static class ParamConst
    {
        /// <summary>
        /// The lookup key is the string "SUBJECT_COPY", not the constant name.
        /// </summary>
        public const string SUBJECT2 = "SUBJECT_COPY";
        public const string VIEW_ONLY = "VIEW_ONLY";
        public const string COMMON_FIN_PARAMS = "COMMON_FIN_PARAMS";

    }

    public static class PrintConst
    {
        public const string DISABLE_PRINT = "DISABLE_PRINT";
        public const string DEFAULT_DUPLEX = "DEFAULT_DUPLEX";
    }

    /// <summary>
    /// Members after None are numbered implicitly (Accepted 1 … NoFillRequired 4). Inserting a
    /// member in between shifts every later value.
    /// </summary>
    public enum RegisterState
    {
        None = 0,
        /// <summary>
        /// Посвідчення оформлено
        /// </summary>
        Accepted,
        Denied,
        /// <summary>
        /// Картка первинного обліку не заповнена
        /// </summary>
        NotFilled,
        /// <summary>
        /// Картка первинного обліку не потребує заповнення
        /// </summary>
        NoFillRequired
    }

    public enum ReportState
    {
        None = 0,
        Register,
        RegDenied,
        Build,
        Denied,
        Print
    }

    public enum ReportType
    {
        None = 0,
        /// <summary>
        /// Ордер
        /// </summary>
        Order = 91,
        /// <summary>
        /// Довідка
        /// </summary>
        Information = 92,
        /// <summary>
        /// Виписка
        /// </summary>
        Excerpt = 93,
        Certificate = 100,
        ReservOrder = 101,
        LastPage = 102,
        /// <summary>
        /// Довідка про бланки і інші документи з бланковою продукцією
        /// </summary>
        BlankUsageReport = 103
    }

    public enum RequestState
    {
        None = 0,
        /// <summary>
        /// Задоволено
        /// </summary>
        Accepted,
        /// <summary>
        /// Відмовлено
        /// </summary>
        Denied
    }

    /// <summary>
    /// Numbering starts at 1, so an unset field holds 0, which names no state.
    /// </summary>
    public enum ReservationState
    {
        /// <summary>
        /// Закінчився термін дії
        /// </summary>
        Expired = 1,
        /// <summary>
        /// Відмовлене
        /// </summary>
        Rejected = 2,
        /// <summary>
        /// Затверджене
        /// </summary>
        Active = 3,
        /// <summary>
        /// Використані всі бланки посвідчень на дату
        /// </summary>
        Used = 4,
        /// <summary>
        /// Затверджений частково
        /// </summary>
        Incomplete = 5,
        /// <summary>
        /// Відмовлено у задоволенні заявки на резервування
        /// </summary>
        DeniedReq = 6
    }

    public enum Stage
    {
        None = 0,
        DocumentIntrance = 1,
        Registration = 2
    }

    /// <summary>
    /// Role values are plain numbers, not bit flags. Boss (0x03) equals Spd | SIGNER, so roles must
    /// never be combined with |. The AllowMultiple attribute on each member marks whether more than
    /// one subject may hold that role.
    /// </summary>
    public enum SubjectRole : int
    {
        [AllowMultiple(true)]
        None = 0x00,

        [AllowMultiple(false)]
        Spd = 0x01,

        [AllowMultiple(true)]
        SIGNER = 0x02,

        [AllowMultiple(true)]
        FOUNDER = 0x04,

        [AllowMultiple(false)]
        Boss = 0x03,

        [AllowMultiple(true)]
        StandaloneBranch = 0x05,

        [AllowMultiple(false)]
        PropertyManager = 0x06,

        [AllowMultiple(true)]
        Liquidator = 0x07,

        [AllowMultiple(false)]
        HeadLiquidator = 0x08,

        [AllowMultiple(true)]
        Assignee = 0x09,  //правонаступник

        [AllowMultiple(true)]
        Predecessor = 0x0a, //попередник

        [AllowMultiple(false)]
        ExtractionCommissionHead = 0x0b,   //голова комісії з припинення

        [AllowMultiple(true)]
        ExtractionCommissionMember = 0x0c,   //член комісії з припинення

        /// <summary>
        /// MaxValue shares the value 0x0b with ExtractionCommissionHead, so ToString or
        /// Enum.GetName on 11 may return either name. ExtractionCommissionMember (0x0c) lies above
        /// it.
        /// </summary>
        [AllowMultiple(false)]
        MaxValue = ExtractionCommissionHead

    }


    public enum SubjectState
    {
        /// <summary>
        /// _MIN_VALUE and None are both 0, and _MAX_VALUE equals ProceedingBankrupt (4). This gives
        /// a 0..4 range for checks, but ToString on 0 or 4 may return either alias.
        /// </summary>
        _MIN_VALUE = 0,
        None = 0,       //в стадії створення
        Registered,     //облікові дані є
        TerminationStarted, //процедуру припинення розпочато
        Terminated, //припинено
        ProceedingBankrupt, //провадження у справі про банкрутство
        _MAX_VALUE = ProceedingBankrupt,
    }

    /// <summary>
    /// Flags enum: Natural | Legal gives 3, and None (0) matches no bit.
    /// </summary>
    [System.Flags()]
    public enum SubjectTypes : int
    {
        None = 0,
        Natural = 1,
        Legal = 2,
        /// <summary>
        /// SBJ_TYPE id 3, a collective subject known by its name only; equal in value to
        /// Natural | Legal.
        /// </summary>
        Collective = 3,
        Communal = 4,
    }


}
