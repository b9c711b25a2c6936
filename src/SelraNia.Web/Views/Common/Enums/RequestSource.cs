/*
 * Which client a request comes from; the tests show that it changes navigation links.
 */
namespace SelraNia.Web.Views.Common.Enums
{
    public enum RequestSource
    {
        Web,
        Office
    }
}
