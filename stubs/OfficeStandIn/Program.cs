// OfficeStandIn: a stand-in for the office's two SOAP services (ApplicationServices.asmx and
// ApplicationServicesEJO.asmx), for running and testing the client here, where the office's servers
// can't be reached. It is not the office's server: it hosts the program's own contracts
// (src/CUBAApplicationWS, src/EJournalApplicationWS) with ServiceHost + BasicHttpBinding on 127.0.0.1
// and answers every call from the plain XML files of the state folder it is given, which it also
// writes in place (batches, uploaded files, messages, error log): give it a copy of stubs/state.
//
//   mono OfficeStandIn.exe STATE_FOLDER [PORT]      (PORT defaults to 8731, as in src/App.config)
//
// It prints "ready" once both services listen, and runs until it is stopped (Ctrl+C).
//
// State folder: settings.xml (client version, priority periods), users.xml (user name, MD5 of the
// password, userPKID, agent code, e-mail, organisation), certificates.xml (revoked serials),
// register.xml (patents, trade marks, designs with applicants, address for service, drawing, dates,
// status, expiry and renewal payments), fees.xml (patent and design renewal fees), statuscodes.xml,
// messages.xml, errorlog.xml and batches/N/ (batch.xml and the files uploaded to batch N).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Xml.Linq;

namespace OfficeStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: OfficeStandIn.exe STATE_FOLDER [PORT]");
                return 2;
            }
            Office.Root = Path.GetFullPath(args[0]);
            string port = args.Length > 1 ? args[1] : "8731";

            var binding = new BasicHttpBinding
            {
                MaxBufferSize = 20971520,
                MaxBufferPoolSize = 20971520,
                MaxReceivedMessageSize = 20971520,
                HostNameComparisonMode = HostNameComparisonMode.Exact // listen on 127.0.0.1 only
            };
            binding.ReaderQuotas.MaxDepth = 64;
            binding.ReaderQuotas.MaxStringContentLength = 20971520;
            binding.ReaderQuotas.MaxArrayLength = 20971520;

            var cuba = Host(typeof(CubaService), typeof(TorteVik.CUBAApplicationWS.ApplicationServicesSoap), binding, "http://127.0.0.1:" + port + "/ApplicationServices.asmx");
            var ejo = Host(typeof(EJournalService), typeof(TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoap), binding, "http://127.0.0.1:" + port + "/ApplicationServicesEJO.asmx");
            Console.WriteLine("OfficeStandIn serving " + cuba.BaseAddresses[0] + " and " + ejo.BaseAddresses[0] + " from " + Office.Root);
            Console.WriteLine("ready");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        // The client probes the CUBA address with a plain HTTP GET (CommonModules.CheckConnection):
        // the service's help page answers it with 200. A refused call's message reaches the client
        // in its fault.
        static ServiceHost Host(Type service, Type contract, BasicHttpBinding binding, string address)
        {
            var host = new ServiceHost(service, new Uri(address));
            host.AddServiceEndpoint(contract, binding, "");
            host.Description.Behaviors.Find<ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;
            host.Open();
            return host;
        }
    }

    /// <summary>The state folder: every answer is read from it, every change written to it.</summary>
    static class Office
    {
        public static string Root;
        static readonly object Gate = new object();

        public static string A(XElement e, string name)
        {
            return e == null ? "" : (string)e.Attribute(name) ?? "";
        }

        static XDocument Load(string name)
        {
            string path = Path.Combine(Root, name);
            return File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement(Path.GetFileNameWithoutExtension(name)));
        }

        static string Today(string format)
        {
            return DateTime.Now.ToString(format, CultureInfo.InvariantCulture);
        }

        public static XElement Settings()
        {
            lock (Gate) return Load("settings.xml").Root;
        }

        public static XElement UserByName(string name)
        {
            lock (Gate) return Load("users.xml").Root.Elements("user").FirstOrDefault(u => A(u, "name") == name);
        }

        public static XElement UserById(string userPKID)
        {
            lock (Gate) return Load("users.xml").Root.Elements("user").FirstOrDefault(u => A(u, "userPKID") == userPKID);
        }

        public static XElement RevokedCertificate(string serial)
        {
            lock (Gate) return Load("certificates.xml").Root.Elements("revoked").FirstOrDefault(c => string.Equals(A(c, "serial"), serial, StringComparison.OrdinalIgnoreCase));
        }

        public static XElement[] StatusCodes()
        {
            lock (Gate) return Load("statuscodes.xml").Root.Elements("status").ToArray();
        }

        public static XElement[] Fees(string domain)
        {
            lock (Gate) return Load("fees.xml").Root.Elements("fee").Where(f => A(f, "domain") == domain).ToArray();
        }

        /// <summary>A right of the register by kind (patent, trademark, design) and application number; kind null: any.</summary>
        public static XElement Right(string kind, string applicationNumber)
        {
            lock (Gate) return Load("register.xml").Root.Elements().FirstOrDefault(r => (kind == null || r.Name == kind) && A(r, "number") == (applicationNumber ?? "").Trim());
        }

        public static XElement RightById(string kind, int id)
        {
            lock (Gate) return Load("register.xml").Root.Elements(kind).FirstOrDefault(r => A(r, "id") == id.ToString());
        }

        /// <summary>The register's kind for the program's domain numbers (1 trade marks, 2 patents, 3 designs).</summary>
        public static string Kind(string domain)
        {
            return domain == "1" ? "trademark" : domain == "2" ? "patent" : domain == "3" ? "design" : domain;
        }

        public static byte[] DrawingBytes(XElement drawing)
        {
            string file = A(drawing, "file");
            return file == "" ? null : File.ReadAllBytes(Path.Combine(Root, file));
        }

        public static void AddError(string user, string code, string description, string source, string className)
        {
            lock (Gate)
            {
                var log = Load("errorlog.xml");
                log.Root.Add(new XElement("error", new XAttribute("date", Today("yyyy-MM-dd HH:mm:ss")), new XAttribute("user", user ?? ""),
                    new XAttribute("code", code ?? ""), new XAttribute("source", source ?? ""), new XAttribute("class", className ?? ""), description ?? ""));
                log.Save(Path.Combine(Root, "errorlog.xml"));
            }
        }

        // Messages: to/from hold a userPKID, or "office".
        public static XElement[] Messages(string attribute, string userPKID)
        {
            lock (Gate) return Load("messages.xml").Root.Elements("message").Where(m => A(m, attribute) == userPKID).ToArray();
        }

        public static string AddMessage(XElement message)
        {
            lock (Gate)
            {
                var doc = Load("messages.xml");
                int pkid = doc.Root.Elements("message").Select(m => int.Parse(A(m, "pkid"))).DefaultIfEmpty(0).Max() + 1;
                message.SetAttributeValue("pkid", pkid);
                message.SetAttributeValue("date", Today("yyyy-MM-dd HH:mm:ss"));
                doc.Root.Add(message);
                doc.Save(Path.Combine(Root, "messages.xml"));
                return pkid.ToString();
            }
        }

        public static void DeleteMessages(string userPKID, string[] pkids)
        {
            lock (Gate)
            {
                var doc = Load("messages.xml");
                doc.Root.Elements("message").Where(m => A(m, "to") == userPKID && pkids.Contains(A(m, "pkid"))).Remove();
                doc.Save(Path.Combine(Root, "messages.xml"));
            }
        }

        // Batches: batches/N/batch.xml, with the uploaded files beside it in batches/N/files/.
        static string BatchFolder(string pkid)
        {
            return Path.Combine(Root, "batches", pkid);
        }

        static XDocument[] AllBatches()
        {
            string folder = Path.Combine(Root, "batches");
            if (!Directory.Exists(folder)) return new XDocument[0];
            return Directory.GetDirectories(folder).Select(d => Path.Combine(d, "batch.xml")).Where(File.Exists).Select(f => XDocument.Load(f)).ToArray();
        }

        static XDocument Batch(string pkid)
        {
            int n;
            string path = int.TryParse(pkid, out n) ? Path.Combine(BatchFolder(n.ToString()), "batch.xml") : null;
            return path != null && File.Exists(path) ? XDocument.Load(path) : null;
        }

        /// <summary>Opens a batch (status 1, pending) and gives its BatchPKID.</summary>
        public static string StartBatch(XElement batch)
        {
            lock (Gate)
            {
                int pkid = AllBatches().Select(b => int.Parse(A(b.Root, "pkid"))).DefaultIfEmpty(0).Max() + 1;
                batch.SetAttributeValue("pkid", pkid);
                batch.SetAttributeValue("status", "1");
                Directory.CreateDirectory(Path.Combine(BatchFolder(pkid.ToString()), "files"));
                new XDocument(batch).Save(Path.Combine(BatchFolder(pkid.ToString()), "batch.xml"));
                return pkid.ToString();
            }
        }

        /// <summary>Keeps an uploaded file in an open batch; gives an error message, or null.</summary>
        public static string AddFile(string service, string batchPKID, byte[] bytes, XElement file)
        {
            lock (Gate)
            {
                var batch = Batch(batchPKID);
                if (batch == null || A(batch.Root, "service") != service) return "Batch " + batchPKID + " does not exist.";
                if (A(batch.Root, "status") != "1") return "Batch " + batchPKID + " is already closed.";
                string name = Path.GetFileName(A(file, "name"));
                if (name == "" || bytes == null) return "No file was sent.";
                string folder = BatchFolder(A(batch.Root, "pkid"));
                File.WriteAllBytes(Path.Combine(folder, "files", name), bytes);
                file.SetAttributeValue("name", name);
                file.SetAttributeValue("size", bytes.Length);
                batch.Root.Elements("file").Where(f => A(f, "name") == name).Remove();
                batch.Root.Add(file);
                batch.Save(Path.Combine(folder, "batch.xml"));
                return null;
            }
        }

        /// <summary>A file uploaded to batch pkid, as it was sent.</summary>
        public static XDocument SentFile(string pkid, string name)
        {
            lock (Gate) return XDocument.Load(Path.Combine(BatchFolder(pkid), "files", name));
        }

        /// <summary>Closes an open batch (status 2, submitted) and numbers its applications year/sequence.</summary>
        public static string FinishBatch(string service, int batchPKID)
        {
            lock (Gate)
            {
                var batch = Batch(batchPKID.ToString());
                if (batch == null || A(batch.Root, "service") != service) return "Batch " + batchPKID + " does not exist.";
                if (A(batch.Root, "status") != "1") return "Batch " + batchPKID + " is already closed.";
                if (!batch.Root.Elements("file").Any()) return "Batch " + batchPKID + " has no files.";
                string year = Today("yyyy");
                int last = AllBatches().SelectMany(b => b.Root.Elements("file")).Select(f => A(f, "applicationNumber"))
                    .Where(n => n.StartsWith(year + "/")).Select(n => int.Parse(n.Substring(5))).DefaultIfEmpty(0).Max();
                foreach (var file in batch.Root.Elements("file"))
                    file.SetAttributeValue("applicationNumber", year + "/" + (++last).ToString("D5"));
                batch.Root.SetAttributeValue("status", "2");
                batch.Root.SetAttributeValue("finishDate", Today("yyyy-MM-dd HH:mm:ss"));
                batch.Save(Path.Combine(BatchFolder(batchPKID.ToString()), "batch.xml"));
                return null;
            }
        }

        /// <summary>The user's batches of that service (null: of both), oldest first; batchNumber null: all of them.</summary>
        public static XElement[] Batches(string service, string userPKID, string batchNumber)
        {
            lock (Gate)
                return AllBatches().Select(b => b.Root)
                    .Where(b => (service == null || A(b, "service") == service) && A(b, "userPKID") == userPKID && (batchNumber == null || A(b, "batchNumber") == batchNumber))
                    .OrderBy(b => int.Parse(A(b, "pkid"))).ToArray();
        }
    }
}
