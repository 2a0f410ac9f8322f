// Replacement for the fullphat.libSnp library, which can't be had here: sends SNP/3.1
// requests over TCP and reads the reply. Only the members CommandLineSender calls.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace fullphat.libSnp {

    public static class Lib {
        public static Version Version => typeof(Lib).Assembly.GetName().Version;
    }

    public static class Snp {

        // extra: not used by this replacement; its only caller passes null.
        public static SnpRequest RegisterRequest(string appId, string password, string title, string icon, object extra) {
            return new SnpRequest("REGISTER", "app-id", appId, "password", password, "title", title, "icon", icon);
        }

        public static SnpRequest NotifyRequest(string appId, string password, string eventId, string title,
                string text, string icon, string callback, int priority) {
            return new SnpRequest("NOTIFY", "app-id", appId, "password", password, "event-id", eventId, "title", title,
                "text", text, "icon", icon, "callback", callback, "priority", priority.ToString());
        }
    }

    public class SnpRequest {

        private string text;

        // entries: name, value pairs; an empty value is left out.
        internal SnpRequest(string action, params string[] entries) {
            text = "SNP/3.1 " + action + "\r\n";
            for (int i = 0; i < entries.Length; i += 2) {
                if (entries[i + 1] != "")
                    text += entries[i] + ": " + entries[i + 1] + "\r\n";
            }
            text += "END\r\n";
        }

        public SnpResponse SendTo(string host, int port) {
            try {
                using TcpClient client = new TcpClient(host, port);
                NetworkStream stream = client.GetStream();
                stream.Write(Encoding.UTF8.GetBytes(text));
                StreamReader reader = new StreamReader(stream);
                string line = reader.ReadLine();
                bool success = line == "SNP/3.1 SUCCESS";
                string code = success ? "Success" : "BadReply";
                // error-name follows error-number, so the name wins where both are given.
                for (; line != null && line != "END"; line = reader.ReadLine()) {
                    if (line.StartsWith("error-"))
                        code = line.Substring(line.IndexOf(": ") + 2);
                }
                return new SnpResponse(success, code);
            } catch (SocketException e) {
                return new SnpResponse(false, e.SocketErrorCode.ToString());
            }
        }
    }

    public class SnpResponse(bool success, string statusCode) {
        public bool Success => success;
        public string StatusCode => statusCode;
    }
}
