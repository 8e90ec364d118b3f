/*
 * Entity type in Runner1's Shouts set: a long ID, two name strings, two text fields, a nullable
 * timestamp and a nullable Received flag.
 */
namespace WcfServiceLibrary1
{
    using System;
    
    public class Shout
    {
        public long ID { get; set; }
        public string User_Name { get; set; }
        public string Runner_Name { get; set; }
        public string Shout1 { get; set; }
        public string Text { get; set; }
        public Nullable<System.DateTime> DateTime { get; set; }
        public Nullable<bool> Received { get; set; }
    }
}
