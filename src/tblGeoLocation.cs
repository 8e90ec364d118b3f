/*
 * Entity row for one latitude/longitude point with a creation date, linked by nullable IDs to a
 * geo type and a session.
 */
namespace WcfServiceLibrary1
{
    using System;
    
    public class tblGeoLocation
    {
        public long GeoLocationID { get; set; }
        public Nullable<decimal> Lat { get; set; }
        public Nullable<decimal> Lng { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<long> GeoTypeID { get; set; }
        public Nullable<long> SessionID { get; set; }
    }
}
