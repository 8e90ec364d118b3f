/*
 * Hosts Service1 as a REST-style web service at the address in the first argument, or a local
 * default, until Enter is pressed on the console.
 */
using System;
using System.ServiceModel.Web;

namespace WcfServiceLibrary1
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Uri address = new Uri(args.Length > 0 ? args[0] : "http://localhost:8733/");
            WebServiceHost host = new WebServiceHost(typeof(Service1), address);
            host.Open();
            Console.WriteLine("Service1 listens on {0}; press Enter to stop.", address);
            Console.ReadLine();
            host.Close();
        }
    }
}
