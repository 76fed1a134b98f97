/*
 * Holds shared string constants and tests whether a nullable numeric country id matches the code
 * in UKR_CL_STATE_ID.
 */
using System;

namespace Mileren.MELREZA.Common.Globals
{
    public static class Consts
    {
        public const string UKR_CL_STATE_ID = "804";
        public const string READ_ONLY = "VIEW_ONLY";

        public static bool IsUkrainianAddress(double? countryId)
        {
            if (countryId == null)
                return false;

            // The cast drops any fraction, so 804.9 becomes "804" and matches, while null returns
            // false above.
            return ((int)countryId.Value).ToString().Equals(UKR_CL_STATE_ID);
        }
    }
}
