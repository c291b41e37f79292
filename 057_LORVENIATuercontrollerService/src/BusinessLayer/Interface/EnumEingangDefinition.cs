namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// Kinds of entrance; the values start at 1, so 0 is not a defined kind.
    /// </summary>
    public enum EnumEingangDefinition
    {
        Standard = 1,
        ElektrSchliesszyl = 2,
        EMApassiv = 3,
        EMAaktiv = 4,
        Fahrstuhl = 5,
        Programmierstation = 6,
        /// <summary>
        /// The two entrance kinds of the 'Automat' module (reader and I/O on one device), which the web app
        /// asks for; no seed data defines them.
        /// </summary>
        IoZLeserIoNutzer = 7,
        IoZLeserLeserNutzer = 8
    }
}
