using System;
using System.IO;
using System.Text;

namespace DordaDor.Core
{
    public static class Utils
    {
        /// <summary>
        /// One line per exception of the chain (outermost first): type and message. Empty for null.
        /// </summary>
        public static string ConstructErrorInfo(Exception ex)
        {
            if (ex == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            Exception current = ex;
            while (current != null)
            {
                if (sb.Length > 0)
                {
                    sb.AppendLine();
                    sb.Append(" ---> ");
                }
                sb.AppendFormat("{0}: {1}", current.GetType().FullName, current.Message);
                current = current.InnerException;
            }
            return sb.ToString();
        }

        /// <summary>
        /// The path of fileName in directory, with the characters a file name cannot hold replaced by '_'.
        /// </summary>
        public static string GetValidFilePath(string directory, string fileName)
        {
            StringBuilder name = new StringBuilder(fileName);
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name.Replace(c, '_');
            }
            return Path.Combine(directory, name.ToString());
        }

        /// <summary>
        /// True when both arrays hold the same bytes (two nulls are equal).
        /// </summary>
        public static bool CompareByteArrays(byte[] first, byte[] second)
        {
            if (first == null || second == null)
            {
                return first == second;
            }
            if (first.Length != second.Length)
            {
                return false;
            }
            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static bool Equals(byte[] first, byte[] second)
        {
            return CompareByteArrays(first, second);
        }
    }
}
