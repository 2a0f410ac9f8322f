/*
 * Prompts for a notification host and port, registers this app with the server through libSnp,
 * then sends each typed line as a notification. Registration has to succeed before the message
 * loop starts, and the same app id and password are reused for every notify request. The program
 * ends on a blank line, at end of input or on the first failed send.
 */
using System;
using fullphat.libSnp;

namespace CommandLineSender {

    class Program {

        private const string APPNAME = "CommandLineSender";
        private const string APPID = "com.example.commandlinesender";
        private const string APPPWD = "YOUR_APP_PASSWORD";

        static void Main(string[] args) {

            Console.WriteLine("\nCommandLineSender");
            Console.WriteLine("Using libSnp " + Lib.Version + "\n\n");

            // get host...
            Console.Write("Host [localhost]: ");
            String h = Console.ReadLine();
            if (h == "") {
                h = "localhost";
            }

            // get port...
            Console.Write("Port      [9888]: ");
            String p = Console.ReadLine();
            int port = 9888;
            // A blank entry keeps 9888. Anything else must parse and fall in 1–65535, so "70000"
            // parses but is rejected.
            if (p != "") {
                if (Int32.TryParse(p, out port) == false) {
                    Console.WriteLine("Bad port number.");
                    return;
                }
                if ((port < 1) || (port > 65535)) {
                    Console.WriteLine("Bad port number.");
                    return;
                }
            }

            // send registration request...
            Console.Write("\nRegistering...");
            SnpRequest rq = Snp.RegisterRequest(APPID, APPPWD, APPNAME, "", null);
            SnpResponse resp = rq.SendTo(h, port);
            if (resp.Success == false) {
                Console.WriteLine("failed: " + resp.StatusCode.ToString());
                return;
            }
            Console.WriteLine("done");

            Console.WriteLine("\nType your message and press ENTER to send.  Enter a blank message to quit.");
            while (true) {
                String msg = Console.ReadLine();
                // A null line (input closed) ends the loop the same way an empty one does.
                if (String.IsNullOrEmpty(msg))
                    break;
                rq = Snp.NotifyRequest(APPID, APPPWD,
                    "",
                    Environment.UserName + " on " + Environment.MachineName,
                    msg, "", "", 0);
                resp = rq.SendTo(h, port);
                // There is no retry, so one failed send ends the program.
                if (resp.Success == false) {
                    Console.WriteLine("Failed: " + resp.StatusCode.ToString());
                    return;
                }
            }

        }

    }
}
