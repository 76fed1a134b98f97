/*
 * Packs wLow's low 16 bits and wHigh shifted left 16 bits into one message parameter.
 */
using System;

using System.Security;

namespace Mileren.MELREZA.Common
{
    internal static class Common
    {
        public static IntPtr MakeLParam(int wLow, int wHigh)
        {
            return (IntPtr)((wHigh << 16) | (wLow & 0xffff));
        }
    }
}
