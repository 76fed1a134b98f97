namespace Mileren.Edr.Client {
    public static class ConstraintConsts {
        public static string LegalFullName = Strings.constraintLegalFullName;
    }
}
