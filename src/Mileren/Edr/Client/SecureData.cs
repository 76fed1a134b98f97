/*
 * Keeps a user name, password and connection id for the whole process in static SecureString
 * fields. Setters copy the string into the SecureString character by character. Getters copy it
 * back out through an unmanaged BSTR, which is zeroed and freed at once.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Mileren.Edr.Client
{
    public static class SecureData
    {
        static SecureString _UserName = new SecureString();
        static SecureString _Password = new SecureString();
        static SecureString _ConnectionId = new SecureString();

        static void StringToSecure(string str, SecureString secure)
        {
            // Clears first, so a new value replaces the old one instead of being appended to it.
            secure.Clear();

            for (int i=0; i < str.Length; i++)
            {
                secure.AppendChar(str[i]);
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand)]
        static string SecureToString(SecureString secure)
        {
            IntPtr ptrString = Marshal.SecureStringToBSTR(secure);
            string str = Marshal.PtrToStringUni(ptrString);
            // ZeroFreeBSTR wipes the unmanaged copy; the returned managed string still holds the
            // plain text.
            Marshal.ZeroFreeBSTR(ptrString);
            return str;
        }

        public static string UserName
        {
            // LinkDemand checks only the immediate caller's permission, when the call is linked.
            [SecurityPermission(SecurityAction.LinkDemand)]
            get
            {
                return SecureToString(_UserName);
            }
            set
            {
                StringToSecure(value, _UserName);
            }
        }


        public static string Password
        {
            [SecurityPermission(SecurityAction.LinkDemand)]
            get
            {
                return SecureToString(_Password);
            }
            set
            {
                StringToSecure(value, _Password);
            }
        }

        public static string ConnectionId
        {
            [SecurityPermission(SecurityAction.LinkDemand)]
            get
            {
                return SecureToString(_ConnectionId);
            }
            set
            {
                StringToSecure(value, _ConnectionId);
            }
        }
    }
}
