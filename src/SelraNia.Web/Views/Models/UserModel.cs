/*
 * Asks a new SelraNiaService on each call for a handshake or for the user's Culture and DateFormat
 * settings. The handshake is sent with the static ModelConfiguration.Source as it was last set.
 */
using SelraNia.Common.ServerAvailability;
using SelraNia.Server;

namespace SelraNia.Web.Views.Models
{
    public class UserModel
    {
        public static readonly UserModel Instance = new UserModel();

        public ServerResponse ValidateUser()
        {
            return new SelraNiaService().Handshake(ModelConfiguration.Source);
        }

        public string GetUserCulture(long userID)
        {
            return new SelraNiaService().GetUserSetting(userID, "Culture");
        }

        public string GetUserDateFormat(long userID)
        {
            return new SelraNiaService().GetUserSetting(userID, "DateFormat");
        }
    }
}
