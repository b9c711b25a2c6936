/*
 * Base presenter that holds an IBaseView and gives derived presenters a shared lifecycle and error
 * path. Init copies the view's request source into ModelConfiguration, checks the document and
 * user IDs, and validates the user against the server only if both IDs are positive. Load sets up
 * the view for compact or full mode. Every failure (a bad ID, a failed handshake or a caught
 * exception) goes through HandleException, which logs it and gives the view an exception to show.
 */
using System;

using SelraNia.Common.ServerAvailability;
using SelraNia.Common.Logging;
using SelraNia.Web.Views.Common.Interfaces;
using SelraNia.Web.Views.Models;
using SelraNia.Web.Views.Presenters.Helpers;

namespace SelraNia.Web.Views.Presenters
{
    #region base view

    public class BaseViewPresenter
    {
        #region members

        private IBaseView BaseView { get; set; }

        #endregion

        #region constructor

        public BaseViewPresenter(IBaseView view)
        {
            this.BaseView = view;
        }

        #endregion

        #region implementation

        public void LoadCulture()
        {
            this.BaseView.SetCulture(UserModel.Instance.GetUserCulture(this.BaseView.UserID));
        }

        public virtual void Init()
        {
            // Assigned before validation, so the source is set even when a bad ID stops Init
            // early.
            ModelConfiguration.Source = this.BaseView.Source;
            if (!this.ValidateData())
            {
                return;
            }
            // The boolean result is not used here, because a failed handshake has already been
            // reported to the view through HandleException.
            this.ValidateUser();
        }

        public virtual void Load()
        {
            this.PrepareUserInterface();
        }


        #region result string formating

        protected virtual void PrepareUserInterface()
        {
            if (this.BaseView.CompactMode)
            {
                this.BaseView.PrepareViewForCompactMode();
            }
            else
            {
                this.BaseView.PrepareViewForFullMode();
            }
        }

        protected virtual bool ValidateData()
        {
            // DocID is checked before UserID, so when both are zero or negative only the DocID
            // error is logged and shown.
            if (this.BaseView.DocID <= 0)
            {
                this.HandleException("Bad data", "Bad data: DocID is invalid [" + this.BaseView.DocID.ToString() + "]");
                return false;
            }

            if (this.BaseView.UserID <= 0)
            {
                this.HandleException("Bad data", "Bad data: UserID is invalid [" + this.BaseView.UserID.ToString() + "]");
                return false;
            }

            return true;
        }

        /// <summary>
        /// checks if the current user is valid by contacting the server
        /// </summary>
        protected virtual bool ValidateUser()
        {
            // contact the server
            ServerResponse serverResponse = UserModel.Instance.ValidateUser();

            // handle failure
            if (serverResponse.Status != ResponseStatus.Succeeded)
            {
                // If this overload were given no exception, the view would show only the server's
                // message; the longer text with the status goes to the log.
                this.HandleException(serverResponse.Message, "Handshake failed with status " + serverResponse.Status.ToString() + ": '" + serverResponse.Message + "'");
                return false;
            }

            return true;
        }

        public string GetDateString(DateTime value)
        {
            return value.ToString(UserModel.Instance.GetUserDateFormat(this.BaseView.UserID));
        }


        #endregion

        #region exception handling

        /// <summary>
        /// The view gets the first non-null of three exceptions: the SOAP-derived LogicException,
        /// then e, then a new Exception built from message. For example, ("Bad data", "Bad data:
        /// DocID is invalid [0]") logs the longer text with a null exception and shows new
        /// Exception("Bad data").
        /// </summary>
        public void HandleException(string message, string errorMessage, Exception e)
        {
            LogicException logicException = null;
            if (e != null)
            {
                logicException = LogicExceptionHelper.ExtractLogicException(e);
            }
            Log.GetLog().Error(errorMessage, logicException ?? e);
            BaseView.ShowError(logicException ?? e ?? new Exception(message));
        }

        public void HandleException(string message, Exception e)
        {
            this.HandleException(message, message, e);
        }

        public void HandleException(string message, string errorMessage)
        {
            this.HandleException(message, errorMessage, null);
        }

        public void HandleException(string message)
        {
            this.HandleException(message, message);
        }
        #endregion

        #endregion
    }
    #endregion
}
