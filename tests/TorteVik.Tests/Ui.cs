using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TorteVik.Classes;
using TorteVik.Forms;
using Xunit;

namespace TorteVik.Tests
{
    /// <summary>What the tests do to the program's forms as its controls and its user would.</summary>
    internal static class Ui
    {
        /// <summary>The accredited issuer that frmPFXValidate accepts, as an openssl subject.</summary>
        public const string Sapo = "/O=South African Post Office Limited/OU=SAPO Trust Centre/L=Somerset West/ST=Western Cape/C=ZA/CN=SAPO CA Class 4/emailAddress=c4@trustcentre.co.za";

        /// <summary>Calls a private method of the form's class, or of a class it derives from.</summary>
        public static void Handler(object form, string name, params object[] args)
        {
            for (Type t = form.GetType(); ; t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (method != null) { method.Invoke(form, args); return; }
            }
        }

        /// <summary>Calls an event handler as its control does.</summary>
        public static void Call(object form, string handler, EventArgs e = null) => Handler(form, handler, null, e ?? EventArgs.Empty);

        public static T Field<T>(object form, string name)
        {
            for (Type t = form.GetType(); ; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(form);
            }
        }

        /// <summary>
        /// Answers each dialog once with what the user does in it (then closes it, if the user's
        /// last step did not); message boxes get OK. The user's steps run from the dialog's own
        /// message loop, so that the message boxes they open are answered too.
        /// </summary>
        public static Func<Form, DialogResult?> Answer(Dictionary<Type, Action<Form>> users)
        {
            var answered = new HashSet<Form>();
            return f =>
            {
                if (!users.TryGetValue(f.GetType(), out Action<Form> user)) return DialogResult.OK;
                if (f.Visible && answered.Add(f)) f.BeginInvoke((Action)(() => { user(f); f.Close(); }));
                return null;
            };
        }

        /// <summary>The main window as the program starts it: shown, with agent1 logged in at its login.</summary>
        public static MDIParentMain Start()
        {
            var main = new MDIParentMain();
            var login = new Dictionary<Type, Action<Form>>
            {
                [typeof(frmLogin)] = f =>
                {
                    Field<TextBox>(f, "txtUsername").Text = "agent1";
                    Field<TextBox>(f, "txtPassword").Text = "Secret#1";
                    Call(f, "btnLogin_Click");
                }
            };
            using (new Modals(Answer(login)))
                main.Show();
            Assert.True(GlobalVariables.loggedIN);
            return main;
        }

        /// <summary>A PFX made with openssl (-legacy, as Mono reads it), its certificate issued by a CA of the given subject.</summary>
        public static string Pfx(string caSubject, string name)
        {
            string dir = Path.GetFullPath(Path.Combine("TestOutput", "pfx-" + name));
            Directory.CreateDirectory(dir);
            foreach (string args in new[]
            {
                "req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.crt -days 3650 -subj \"" + caSubject + "\"",
                "req -newkey rsa:2048 -nodes -keyout u.key -out u.csr -subj \"/C=ZA/ST=Gauteng/L=Pretoria/O=Agents Inc/OU=Legal/CN=Agent One/emailAddress=agent@example.com\"",
                "x509 -req -in u.csr -CA ca.crt -CAkey ca.key -CAcreateserial -out u.crt -days 365",
                "pkcs12 -export -legacy -in u.crt -inkey u.key -name \"Agent One\" -passout pass:pw -out u.pfx"
            })
            {
                using (Process p = Process.Start(new ProcessStartInfo("openssl", args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true }))
                {
                    string error = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    Assert.True(p.ExitCode == 0, error);
                }
            }
            return Path.Combine(dir, "u.pfx");
        }
    }
}
