/*
 * Entity row for a session's lifecycle: a creation date, a nullable active flag, an inactive date
 * and the owning UserID.
 */
namespace WcfServiceLibrary1
{
    using System;
    
    public class tblSession
    {
        public long SessionID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<bool> ActiveFlag { get; set; }
        public Nullable<System.DateTime> InactiveDate { get; set; }
        public Nullable<long> UserID { get; set; }
    }
}
