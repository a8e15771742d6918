/*
 * A console host opens a WCF ServiceHost for ReverseStringTools, reports whether it started, and
 * keeps the process alive until Enter is pressed.
 */
using System;
using System.ServiceModel;
using StringReversalLibrary;
namespace Service_Process_String
{
    public class svcProcessString
    {
        public static void Main(string[] args)
        {
            Console.WriteLine("Starting string reversal servicehost...");
            ServiceHost serviceHost = new ServiceHost(typeof(ReverseStringTools));

            try
            {
                serviceHost.Open();
                Console.WriteLine("String reversal servicehost started.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Could not start string reverser servicehost. {0}", ex.Message);
            }
            // This blocks whether or not Open succeeded, so a failed start still waits for Enter
            // before exiting.
            Console.ReadLine();
        }
    }
}
