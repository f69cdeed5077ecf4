#region NameSpaces...
using System.Resources;
#endregion

#region iPrintLite.Localization...
namespace iPrintLite.Localization
{
    /// <summary>
    /// Localization strings used in iPrint 
    /// Added to support easy binding 
    /// Gets the localized strings from base ipp
    /// </summary>
    public class iPrintLocalization : Resources
    { }
}
#endregion
