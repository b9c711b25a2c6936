using SelraNia.Web.Views.Common.Enums;

namespace SelraNia.Web.Views.Models
{
    public class ModelConfiguration
    {
        /// <summary>
        /// where the requests come from, sent in the handshake
        /// </summary>
        public static RequestSource Source { get; set; }
    }
}
