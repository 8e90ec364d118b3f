/*
 * Entity row for a user, keyed by UserID, with gender and creation date.
 */
namespace WcfServiceLibrary1
{
    using System;
    
    public class tblUser
    {
        public long UserID { get; set; }
        public string Gender { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
