namespace Mileren.Edr.Client {
    public static class MessageConsts {
        public static string ServiceError = Strings.mesServiceError;
        public static string ServiceErrorDetails = Strings.mesServiceErrorDetail;
        public static string NoChangesHasBeenMade = Strings.mesNoChangesHasBeenMade;
        public static string NoItemsInReport = Strings.mesNoItemsInReport;
        public static string NoDate = Strings.mesNoDate;
        public static string NoDate2 = Strings.mesNoDate2;
        public static string NoActivity = Strings.mesNoActivity;
        public static string NoYear = Strings.mesNoYear;
        public static string ClearResults = Strings.mesClearResults;
        public static string Messages = Strings.mesMessages;
        public static string ProxyPortLength = Strings.mesProxyPortLength;
        public static string ProxyPortWrong = Strings.mesProxyPortWrong;
        public static string ProxyPortWrongAdvice = Strings.mesProxyPortWrongAdvice;
        public static string ProxyPortEmpty = Strings.mesProxyPortEmpty;
        public static string ProxyPortEmptyAdvice = Strings.mesProxyPortEmptyAdvice;
        public static string ServiceNameEmpty = Strings.mesServiceNameEmpty;
        public static string ServiceNameEmptyAdvice = Strings.mesServiceNameEmptyAdvice;
        public static string ServiceNameWrong = Strings.mesServiceNameWrong;
        public static string ServiceNameWrongAdvice = Strings.mesServiceNameWrongAdvice;
        public static string ProxyServerWrong = Strings.mesProxyServerWrong;
        public static string ProxyServerWrongAdvice = Strings.mesProxyServerWrongAdvice;
        public static string ServerCertPathWrong = Strings.mesServerCertPathWrong;
        public static string ServerCertPathNoFile = Strings.mesServerCertPathNoFile;
        public static string ServerCertPathWrongAdvice = Strings.mesServerCertPathWrongAdvice;
        public static string CertUpdateLinkWrong = Strings.mesCertUpdateLinkWrong;
        public static string RestoreSubjectData = Strings.mesRestoreSubjectData;
        public static string ClearSigns = Strings.mesClearSigns;
    }
}
