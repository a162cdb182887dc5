/*
 * A login exception that carries a numeric ExceptionCode (-1 when none is given) and a list of
 * string arguments. The arguments are stored as one XML-serialized string array in
 * ExceptionCodeArguments and turned back into an array by GetExceptionCodeArguments. The
 * constructor that takes a dictionary rebuilds both values from keys defined in ExceptionCodes,
 * reusing the stored XML text as-is.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using IdeaBlade.EntityModel;
using DordaDor.SkillCon.ResourceCode;

namespace DordaDor.SkillCon
{
    /// <summary>
    /// Exception for login only
    /// </summary>
    public class LoginException : IdeaBlade.EntityModel.LoginException
    {
        public int ExceptionCode
        {
            get { return m_Code; }
            protected set { m_Code = value; }
        }

        private string m_ExceptionCodeArguments;
        
        public string ExceptionCodeArguments
        {
            get { return m_ExceptionCodeArguments; }
            protected set { m_ExceptionCodeArguments = value; }
        }

        public string[] GetExceptionCodeArguments()
        {
            return this.ConvertXMLStringToStringArray(this.ExceptionCodeArguments); 
        }

        private int m_Code = -1;

        public LoginException(string message) : this(-1, message, null) { }

        /// <summary>
        /// A null args array is still passed to the serializer, so ExceptionCodeArguments always
        /// holds the serializer's output here.
        /// </summary>
        public LoginException(int code, string message, string[] args = null)
            : base(message)
        {
            this.ExceptionCode = code;

            this.ExceptionCodeArguments = this.ConvertStringArrayToXMLString(args); 
        }

        public LoginException(LoginExceptionType exceptionType, int code, string domain, string userName)
            : base(exceptionType, domain, userName)
        {

            this.ExceptionCode = code;

            // The arguments are stored as user name first and domain second, so readers of
            // GetExceptionCodeArguments must index them in that order.
            this.ExceptionCodeArguments = this.ConvertStringArrayToXMLString(new string[] { userName, domain }); 
        }

        public LoginException(LoginExceptionType exceptionType, int code, string message, string[] args = null)
            : base(exceptionType, message)
        {
            this.ExceptionCode = code;

            this.ExceptionCodeArguments = this.ConvertStringArrayToXMLString(args); 
        }

        /// <summary>
        /// A missing key leaves ExceptionCode at -1 and ExceptionCodeArguments null. The code value
        /// is unboxed with an (int) cast, so it must be stored as an int.
        /// </summary>
        public LoginException(string message, Dictionary<string, object> data)
            : base(message)
        {
            if (data.ContainsKey(ExceptionCodes.KeyForExceptionCode))
            {
                this.ExceptionCode = (int)data[ExceptionCodes.KeyForExceptionCode];
            }

            if(data.ContainsKey(ExceptionCodes.KeyForExceptionCodeArguments))
            {
                // The stored text is taken as already-serialized XML; a value that is not a string
                // becomes null.
                this.ExceptionCodeArguments = data[ExceptionCodes.KeyForExceptionCodeArguments] as string; 
            }
        }

        #region private methods

        /// <summary>
        /// Writes the array as the XmlSerializer representation of string[], which
        /// ConvertXMLStringToStringArray reads back.
        /// </summary>
        private string ConvertStringArrayToXMLString(string[] args)
        {
            string xmlString = string.Empty;
            XmlSerializer serializer = new XmlSerializer(typeof(string[]));

            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, args);
                xmlString = writer.ToString();
            }

            return xmlString;
        }

        private string[] ConvertXMLStringToStringArray(string xmlString)
        {
            string[] args = new string[]{}; 
            // Null or empty text gives an empty array rather than an exception.
            if (string.IsNullOrEmpty(xmlString)) return args;

            XmlSerializer serializer = new XmlSerializer(typeof(string[]));
            // DTD processing is prohibited and no resolver is set, so XML containing a DTD throws
            // XmlException instead of being read.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };

            using (StringReader reader = new StringReader(xmlString))
            using (XmlReader xmlReader = XmlReader.Create(reader, settings))
            {
                // A deserialized result that is null or not a string array becomes an empty array.
                args = (serializer.Deserialize(xmlReader) as string[]) ?? new string[]{};
            }

            return args; 
        }
        #endregion private methods
    }
}
