using System;
using System.Web.Services.Protocols;
using SelraNia.Common.Logging;
using SelraNia.Shared.Resources.Enums;

namespace SelraNia.Web.Views.Presenters.Helpers
{
    public static class LogicExceptionHelper
    {
        #region entry
        /// <summary>
        /// Checks only ex and its direct inner exception, and returns null if neither is a
        /// SoapException. ex must not be null.
        /// </summary>
        public static LogicException ExtractLogicException(Exception ex)
        {
            // try to convert directly from the exception
            LogicException exp = null;
            if (ex is SoapException)
            {
                exp = LogicException.BuildFromSoapException((SoapException)ex);
            }
            // u haven't find the message yet, and there is an inner exception, try to build a message from one of the inners.
            if (exp == null && ex.InnerException != null && ex.InnerException is SoapException)
            {
                exp = LogicException.BuildFromSoapException((SoapException)ex.InnerException);
            }
            return exp;
        }

        private static String Translate(LogicException exp)
        {
            String value = String.Empty;
            // A failed resource lookup is swallowed so that the message of the exception is used
            // instead.
            try
            {
                value = ServerErrorCodes.ResourceManager.GetString(exp.ErrorCode.ToString());
            }
            catch (Exception)
            {
            }
            if (String.IsNullOrEmpty(value))
            {
                value = exp.Message;
            }
            // Turns the two-character sequence backslash-n into a real line break.
            value = value.Replace("\\n", "\n");
            value = value.Replace("\'", "'");

            return value;
        }
        #endregion
    }
}
