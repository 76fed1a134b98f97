using System;

namespace Mileren.Edr.Client {
    public static class CommandConsts {
        public const String CREATE_SUBJECT = "CREATE_SUBJECT";
        public const String CHANGE_SUBJECT = "CHANGE_SUBJECT";
        public const String FILL_CARD = "FILL_CARD";
        public const String SHOW_CARD = "SHOW_CARD";
        public const String READ_SIGN = "READ_SIGN";
        public const String READ_KEY = "READ_KEY";
        public const String DELETE_COMMAND = "DELETE_FILES";
        public const String VERIFY_SIGNERS = "VERIFY_SIGNERS";
        public const String SEND_ACCOST = "SEND_ACCOST";
        public const String GET_STATE = "GET_STATE";
        public const String OPEN_PATH = "OPEN_PATH";
        public const String REG_FOLDER_VIEW = "REG_FOLDER_VIEW";
        public const String OPERATION_WRAPPER = "OPERATION_WRAPPER";
        public const String PRINT = "PRINT";
        public const String PRINT_CARD = "PRINT_CARD";
        public const String SHOW_REPORT = "SHOW_REPORT";
        public const String BUILD_REPORT = "BUILD_REPORT";
    }
}
