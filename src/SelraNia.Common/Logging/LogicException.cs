/*
 * Carries a server error code beside the message. BuildFromSoapException reads the ErrorCode child
 * of the fault's Detail node and keeps the fault as the inner exception. With no Detail or no such
 * child it returns null, and non-numeric text makes int.Parse throw.
 */
using System;
using System.Web.Services.Protocols;
using System.Xml;

namespace SelraNia.Common.Logging
{
    /// <summary>
    /// an error that the server reported by its code
    /// </summary>
    public class LogicException : Exception
    {
        public int ErrorCode { get; private set; }

        public LogicException(string message, int errorCode, Exception innerException)
            : base(message, innerException)
        {
            this.ErrorCode = errorCode;
        }

        public static LogicException BuildFromSoapException(SoapException e)
        {
            XmlNode errorCode = e.Detail?.SelectSingleNode("ErrorCode");
            if (errorCode == null)
            {
                return null;
            }
            return new LogicException(e.Message, int.Parse(errorCode.InnerText), e);
        }
    }
}
