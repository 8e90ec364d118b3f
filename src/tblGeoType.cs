/*
 * Lookup row naming and describing a geo type, keyed by GeoTypeID.
 */
namespace WcfServiceLibrary1
{
    public class tblGeoType
    {
        public long GeoTypeID { get; set; }
        public string GeoTypeName { get; set; }
        public string GeoTypeDescription { get; set; }
    }
}
