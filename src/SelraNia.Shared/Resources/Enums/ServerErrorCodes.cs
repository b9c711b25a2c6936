/*
 * A resource lookup whose base name is this type's full name.
 */
using System.Resources;

namespace SelraNia.Shared.Resources.Enums
{
    public class ServerErrorCodes
    {
        public static readonly ResourceManager ResourceManager = new ResourceManager(typeof(ServerErrorCodes));
    }
}
