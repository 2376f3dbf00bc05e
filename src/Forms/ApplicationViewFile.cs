using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    /// <summary>
    /// What the application views share: finding the file of the application they show, and (the
    /// trade mark views) filling their lists and drawing from the object its reader returns.
    /// </summary>
    internal static class ApplicationViewFile
    {
        /// <summary>
        /// The file holding the application and the image name to save its drawing under, as the
        /// batch view's Print builds them: a validated or submitted batch is split into one file per
        /// application in the group folder (status folder + type + batch number), and the one whose
        /// grid row carries uniqueNo is taken, with its file name (no extension) as image name. A
        /// batch not yet split (Not Submitted) is the one batch file, named originalFileName, whose
        /// readers return its last application: it is split here as validation splits it, into a
        /// temporary file per application (its BatchDetails and that application, no namespace,
        /// named batchNo_index), and the one whose row carries uniqueNo is taken in the same way.
        /// </summary>
        public static string[] Find(string statusFolder, string fileType, string batchNo, string originalFileName, string uniqueNo, Func<string, DataView> read)
        {
            string groupFolder = statusFolder + fileType + batchNo;
            CommonModules cm = new CommonModules();

            List<string> files = new List<string>();
            foreach (FileObject file in new FileSystem().GetFiles(groupFolder, cm.GetConfig(FileExtensions.xmlFiles.ToString())))
            {
                // As in the batch view, the folder and FileName are joined as they are: FileName
                // brings its own leading separator.
                files.Add(groupFolder + file.FileName);
            }
            if (files.Count == 0 && File.Exists(statusFolder + originalFileName))
            {
                XmlDocument batch = new XmlDocument();
                batch.Load(statusFolder + originalFileName);
                // Validation writes its files without the batch's namespace, and the readers look
                // for their elements without one.
                batch.LoadXml(batch.OuterXml.Replace(" xmlns=\"" + batch.DocumentElement.NamespaceURI + "\"", ""));
                // Child 0 is BatchDetails; each child after it is one application.
                for (int i = 1; i < batch.DocumentElement.ChildNodes.Count; i++)
                {
                    XmlDocument single = (XmlDocument)batch.CloneNode(true);
                    for (int n = single.DocumentElement.ChildNodes.Count - 1; n > 0; n--)
                    {
                        if (n != i) single.DocumentElement.RemoveChild(single.DocumentElement.ChildNodes[n]);
                    }
                    files.Add(Path.GetTempPath() + batchNo + "_" + (i - 1) + ".xml");
                    single.Save(files[i - 1]);
                }
            }

            foreach (string file in files)
            {
                DataView dv = read(file);
                if (dv != null && dv.Table.Rows.Count > 0 && dv.Table.Rows[0][0].ToString() == uniqueNo)
                {
                    return new string[] { file, Path.GetFileNameWithoutExtension(file) };
                }
            }

            return new string[] { statusFolder + originalFileName, uniqueNo };
        }

        public static string YesNo(bool value)
        {
            return value ? "Yes" : "No";
        }

        public static string Associations(AssociationsObject[] associations)
        {
            string text = "";
            if (associations != null)
            {
                foreach (AssociationsObject association in associations)
                {
                    text += (text == "" ? "" : "; ") + association.association;
                }
            }
            return text;
        }

        public static void ShowApplicants(ListView list, ApplicantObject[] applicants)
        {
            if (applicants == null) return;
            foreach (ApplicantObject applicant in applicants)
            {
                list.Items.Add(new ListViewItem(new string[] { applicant.name, applicant.address, applicant.town, applicant.countryCode, applicant.email }));
            }
        }

        public static void ShowPriorities(ListView list, PriorityObject[] priorities)
        {
            if (priorities == null) return;
            foreach (PriorityObject priority in priorities)
            {
                list.Items.Add(new ListViewItem(new string[] { priority.priorityNo, priority.priorityCountry, priority.priorityDate, priority.priorityType, priority.restrictions }));
            }
        }

        public static void ShowAttachments(ListView list, RecordAttachmentsObject[] attachments)
        {
            if (attachments == null) return;
            foreach (RecordAttachmentsObject attachment in attachments)
            {
                list.Items.Add(new ListViewItem(new string[] { attachment.fileDescription, attachment.fileType, attachment.fileExtension }));
            }
        }

        /// <summary>
        /// Loads the drawing the reader saved (imageURL). It is read into memory, so the file stays
        /// free for the next read to overwrite.
        /// </summary>
        public static void ShowDrawing(PictureBox picture, DrawingObject drawing)
        {
            if (drawing != null && drawing.imageURL != "" && File.Exists(drawing.imageURL))
            {
                picture.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(drawing.imageURL)));
            }
        }
    }
}
