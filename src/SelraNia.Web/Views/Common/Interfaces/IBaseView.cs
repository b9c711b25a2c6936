/*
 * The view every presenter drives: read-only user, document, source and compact flag, plus
 * callbacks for culture, layout and errors.
 */
using System;

using SelraNia.Web.Views.Common.Enums;

namespace SelraNia.Web.Views.Common.Interfaces
{
    public interface IBaseView
    {
        long UserID { get; }
        long DocID { get; }
        RequestSource Source { get; }
        bool CompactMode { get; }

        void SetCulture(string cultureName);
        void PrepareViewForCompactMode();
        void PrepareViewForFullMode();
        void ShowError(Exception e);
    }
}
