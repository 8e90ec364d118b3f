/*
 * Entity row holding a session's latest position, score and name, keyed by SessionID. SessionLog
 * upserts it, and GetSessions returns all rows with a given TrailID.
 */
namespace WcfServiceLibrary1
{
    using System;
    
    public class Session
    {
        public long SessionID { get; set; }
        public Nullable<System.DateTime> DateTimeCreate { get; set; }
        public Nullable<System.DateTime> DateTimeModified { get; set; }
        public Nullable<int> ModifiedCount { get; set; }
        public Nullable<decimal> LngCurrent { get; set; }
        public Nullable<decimal> LatCurrent { get; set; }
        public Nullable<int> ScoreCurrent { get; set; }
        public string Name { get; set; }
        public Nullable<long> UserID { get; set; }
        public Nullable<long> TrailID { get; set; }
    }
}
