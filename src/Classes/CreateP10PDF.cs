/*
 * Builds Form P10 as an A4 PDF using iTextSharp tables and paragraphs, then stamps a translucent
 * diagonal "CLIENT GENERATED" watermark behind the content of every page. GenerateP10PDF reads the
 * application number, reference, title, applicants, address for service, fee entries and comments
 * from the request object. It turns the applicants and the address into text through CommonModules
 * and sums the fee entries into the three numbered fee lines. Small private helpers build the
 * repeated pieces (centred paragraphs, grey code cells, coded rows and fee rows), and all of them
 * share the class's four fonts. The PDF is written twice, first to a temporary file and then
 * through PdfStamper to the final name, and the temporary file is deleted afterwards. Any
 * exception is caught and returned in the response instead of being thrown.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Configuration;
using System.Globalization;
namespace TorteVik.Classes
{
    public class CreateP10PDF
    {
        /// <summary>
        /// Formats applicants, addresses and the day and month words of the date. One instance is
        /// shared by every call on this generator.
        /// </summary>
        CommonModules cm = new CommonModules();

        /// <summary>
        /// The field names do not match the point sizes: font8 is 6pt, font9 is 8pt, largefont is
        /// bold 8pt and font12 is 10pt.
        /// </summary>
        Font font8 = new Font(Font.FontFamily.HELVETICA, 6, Font.NORMAL);
        Font font9 = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
        Font largefont = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
        Font font12 = new Font(Font.FontFamily.HELVETICA, 10, Font.NORMAL);

        /// <summary>
        /// Builds the P10 form (renewal, extension or restoration of a patent) as a PDF named
        /// pdfFileName in the PTDocuments folder and returns its path. The name must not include
        /// the ".pdf" extension, because it is appended here.
        /// </summary>
        public PDFGenerationResponse GenerateP10PDF(P10RestoreRenewObject p10Object, string pdfFileName)
        {
            // noError stays false and documentURL stays unset until the last steps of the try
            // block succeed.
            PDFGenerationResponse myResponse = new PDFGenerationResponse();
            Document myDoccument = new Document(PageSize.A4);
            try
            {
                // The folder and the name are joined with no separator, so the "PTDocuments"
                // setting ends with one. The first pass writes "<name>T.pdf"; the watermark pass
                // reads it back and writes "<name>.pdf".
                string filePath = ConfigurationManager.AppSettings["PTDocuments"];
                string filePath2 = pdfFileName;
                PdfWriter.GetInstance(myDoccument, new FileStream(filePath + filePath2 + "T.pdf", FileMode.Create));

                myDoccument.Open();

                // The header is a borderless two-column row: a blank cell on the left and "Form
                // P10" in the narrow right cell, so the label sits at the top right.
                PdfPTable outTable = new PdfPTable(2);
                outTable.DefaultCell.Border = PdfPCell.NO_BORDER;
                outTable.WidthPercentage = 100;
                outTable.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                PdfPCell inCell111 = new PdfPCell();
                inCell111.Border = PdfPCell.NO_BORDER;
                inCell111.AddElement(new Paragraph(" ", font9));
                PdfPCell inCell222 = new PdfPCell();
                inCell222.Border = PdfPCell.NO_BORDER;
                inCell222.AddElement(new Paragraph("Form P10", largefont));
                outTable.AddCell(inCell111);
                outTable.AddCell(inCell222);
                // SetWidths takes relative weights, so 90 and 10 split the full page width nine to
                // one.
                outTable.SetWidths(new float[] { 90f, 10f });

                PdfPCell cellTitle = new PdfPCell();
                cellTitle.Border = PdfPCell.NO_BORDER;
                cellTitle.AddElement(Centered("REPUBLIC OF SOUTH AFRICA", font12));
                cellTitle.AddElement(Centered("PATENTS ACT, 1978", font12));
                cellTitle.AddElement(new Paragraph(" ", font8));
                cellTitle.AddElement(Centered("Payment of renewal fee (including a request for extension or restoration)", largefont));
                // A one-column table at 100% width lets the centred title block span the whole
                // page.
                PdfPTable tblOut2 = new PdfPTable(1);
                tblOut2.WidthPercentage = 100;
                tblOut2.AddCell(cellTitle);

                // Official application number (21 01), renewal date (22) and reference (43).
                PdfPTable tblOut3 = new PdfPTable(3);
                tblOut3.WidthPercentage = 100;
                tblOut3.AddCell(new PdfPCell(new Phrase("Official application No.", font9)));
                tblOut3.AddCell(new PdfPCell(new Phrase("Renewal date", font9)));
                tblOut3.AddCell(new PdfPCell(new Phrase("Applicant’s or agent’s reference", font9)));

                // The cells alternate between a grey code marker and its value. The weights 5, 5,
                // 23, 5, 28, 5 and 29 add up to 100, so they read as percentages of the width.
                PdfPTable tblOut4 = new PdfPTable(7);
                tblOut4.WidthPercentage = 100;
                tblOut4.AddCell(Marker("21"));
                tblOut4.AddCell(Marker("01"));
                tblOut4.AddCell(new PdfPCell(new Phrase(p10Object.applicationNumber, font9)));
                tblOut4.AddCell(Marker("22"));
                // The renewal date printed is the generation date, as on Form D10.
                tblOut4.AddCell(new PdfPCell(new Phrase(DateTime.Now.ToString("yyyy-MM-dd"), font9)));
                tblOut4.AddCell(Marker("43"));
                tblOut4.AddCell(new PdfPCell(new Phrase(p10Object.uniqueReference, font9)));
                tblOut4.SetWidths(new float[] { 5f, 5f, 23f, 5f, 28f, 5f, 29f });

                // A null applicant array throws here, and the catch reports it as an error.
                string applicants = "";
                // The applicant strings are joined with no separator, so any spacing between
                // applicants must come from ApplicantToString itself.
                for (int x = 0; x < p10Object.applicant.Length; x++)
                {
                    applicants += cm.ApplicantToString(p10Object.applicant[x]);
                }

                // The fee entries are one per renewal year. Each kind of fee is added up over the
                // entries whose flag is set; a kind with no flag set keeps the dotted blank.
                string years = "";
                // For example, take two entries: year 4 with renewal "1200.50", and year 5 with
                // renewal "1300" and restoration "400". They give renewal 2500.50, years "4, 5"
                // and restoration 400.00, and extension stays blank.
                decimal renewal = 0, extension = 0, restoration = 0;
                bool anyRenewal = false, anyExtension = false, anyRestoration = false;
                if (p10Object.feesPayable != null)
                {
                    foreach (P10FeesPayableObject fee in p10Object.feesPayable)
                    {
                        if (fee.renewalFees)
                        {
                            // An estimate is parsed only when its flag is set, and always with "."
                            // as the decimal separator whatever the server culture. A null or
                            // non-numeric estimate on a flagged entry throws, and the catch
                            // returns the whole call as an error.
                            renewal += decimal.Parse(fee.estimatedRenewalFees, CultureInfo.InvariantCulture);
                            // The comma goes before every year except the first, so one year
                            // prints as "4" and two print as "4, 5".
                            years += (years == "" ? "" : ", ") + fee.renewalYear;
                            anyRenewal = true;
                        }
                        if (fee.extentionFees)
                        {
                            extension += decimal.Parse(fee.estimatedExtentionFees, CultureInfo.InvariantCulture);
                            anyExtension = true;
                        }
                        if (fee.restorationFees)
                        {
                            restoration += decimal.Parse(fee.estimatedRestorationFees, CultureInfo.InvariantCulture);
                            anyRestoration = true;
                        }
                    }
                }

                // Every part is built before this point. The order of these Add calls is the order
                // in which the parts appear on the page.
                myDoccument.Add(outTable);//header table
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(tblOut2);//title table
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(tblOut3);
                myDoccument.Add(tblOut4);//Official Application Detail
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(CodedRow("54", "Title of invention", p10Object.title));
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(CodedRow("71", "Full name and address of patentee", applicants));
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(CodedRow("74", "Address for service", cm.AddressToString(p10Object.addressForService)));
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(new Paragraph("I forward herewith the under-mentioned amounts marked X", font9));
                myDoccument.Add(new Paragraph(" ", font8));
                // When a fee kind is unpaid, its amount and year list fall back to dotted blanks,
                // so the line still prints as a blank to fill in by hand and its box stays empty.
                myDoccument.Add(FeeRow(anyRenewal, "1. The amount of R" + Amount(anyRenewal, renewal) + " in respect of the renewal fee for the year(s) " + (anyRenewal ? years : "......") + " is hereby paid to keep the above patent in force with effect from the above-mentioned renewal date."));
                myDoccument.Add(FeeRow(anyExtension, "2. The amount of R" + Amount(anyExtension, extension) + " is hereby paid and you are requested to grant an extension of time for the payment of the renewal fee."));
                myDoccument.Add(FeeRow(anyRestoration, "3. The amount of R" + Amount(anyRestoration, restoration) + " in respect of outstanding renewal fees after restoration of the patent."));
                // The Comments row, with an empty code cell, is added only when the comment text
                // is not the empty string.
                if (p10Object.comments != "")
                {
                    myDoccument.Add(new Paragraph(" ", font8));
                    myDoccument.Add(CodedRow("", "Comments", p10Object.comments));
                }
                // The day and month words come from today's date, as on Form D10.
                myDoccument.Add(new Paragraph(" ", font8));
                // Both helpers receive today's date as a "yyyy-MM-dd" string and produce the day
                // and the month wording of the "Dated this" line.
                myDoccument.Add(new Paragraph("Dated this " + cm.GetFormattedDay(DateTime.Now.ToString("yyyy-MM-dd")) + " day of " + cm.CustomizeToFullDate(DateTime.Now.ToString("yyyy-MM-dd")), font9));
                myDoccument.Add(new Paragraph(" ", font8));
                Paragraph pSigna = new Paragraph("...........................................................", font12);
                pSigna.Alignment = Element.ALIGN_RIGHT;
                myDoccument.Add(pSigna);
                Paragraph pSignb = new Paragraph("Patentee / Patent Agent", font9);
                pSignb.Alignment = Element.ALIGN_RIGHT;
                myDoccument.Add(pSignb);
                myDoccument.Add(new Paragraph(" ", font8));
                myDoccument.Add(new Paragraph(" ", font8));

                // The footer has a borderless left cell (75%) holding the Registrar's signature
                // line. The right cell (25%) keeps its border and is at least 60 points tall,
                // leaving an empty box for the official date stamp.
                PdfPTable tblOut03 = new PdfPTable(2);
                tblOut03.DefaultCell.Border = PdfPCell.NO_BORDER;
                tblOut03.WidthPercentage = 100;
                PdfPCell cellOut033 = new PdfPCell();
                cellOut033.Border = PdfPCell.NO_BORDER;
                cellOut033.AddElement(new Paragraph(" ", font9));
                cellOut033.AddElement(new Paragraph("_______________________", font9));
                cellOut033.AddElement(new Paragraph("Registrar of Patents", font9));
                PdfPCell cellOut035 = new PdfPCell();
                cellOut035.MinimumHeight = 60f;
                cellOut035.AddElement(Centered("OFFICIAL DATE STAMP", font9));
                tblOut03.AddCell(cellOut033);
                tblOut03.AddCell(cellOut035);
                tblOut03.SetWidths(new float[] { 75f, 25f });
                myDoccument.Add(tblOut03);

                // The document must be closed before the temporary file is reopened by PdfReader.
                myDoccument.Close();

                //create watermark
                PdfReader reader = new PdfReader(filePath + filePath2 + "T.pdf");
                // FileMode.Create replaces any earlier PDF of the same name.
                FileStream fs = new FileStream(filePath + filePath2 + ".pdf", FileMode.Create);
                PdfStamper stamper = new PdfStamper(reader, fs);
                // PdfReader numbers pages from 1, so the loop runs from 1 through NumberOfPages
                // inclusive.
                for (int j = 1; j <= reader.NumberOfPages; j++)
                {
                    Rectangle pagesize = reader.GetPageSizeWithRotation(j);
                    // Under-content is drawn beneath the page content, so the watermark sits
                    // behind the form text.
                    PdfContentByte cb = stamper.GetUnderContent(j);
                    // The watermark uses 60pt Helvetica Bold, a standard font that is not
                    // embedded, with the CP1252 encoding.
                    cb.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, BaseFont.NOT_EMBEDDED), 60);
                    PdfGState gState = new PdfGState();
                    // Fill opacity can only be set through a graphics state, and 0.3 keeps the
                    // grey text faint enough for the form to stay readable.
                    gState.FillOpacity = 0.3f;
                    cb.SetGState(gState);
                    cb.SetColorFill(BaseColor.GRAY);
                    cb.BeginText();
                    // The text is centred on the middle of the page and turned 45 degrees. Because
                    // the page size is read with rotation, rotated pages are centred correctly
                    // too.
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED", pagesize.Width / 2, pagesize.Height / 2, 45);
                    cb.EndText();
                }
                // The stamped PDF is written out when the stamper closes. The temporary file is
                // deleted only after the stamper, the stream and the reader are all closed.
                stamper.Close();
                fs.Close();
                reader.Close();
                File.Delete(filePath + filePath2 + "T.pdf");

                // documentURL holds the file-system path built from the "PTDocuments" setting and
                // the name, not a web address.
                myResponse.documentURL = filePath + filePath2 + ".pdf";
                myResponse.noError = true;
            }
            catch (Exception e)
            {
                // On any failure the caller gets the exception message and an empty path.
                myResponse.noError = false;
                myResponse.errorMessage = e.Message;
                myResponse.documentURL = "";
            }

            return myResponse;
        }

        /// <summary>
        /// Returns a paragraph in the given font with centred alignment. It is used for the title
        /// lines and the stamp box caption.
        /// </summary>
        private Paragraph Centered(string text, Font font)
        {
            Paragraph paragraph = new Paragraph(text, font);
            paragraph.Alignment = Element.ALIGN_CENTER;
            return paragraph;
        }

        /// <summary>
        /// A grey cell holding the INID code of the field beside it.
        /// </summary>
        private PdfPCell Marker(string code)
        {
            PdfPCell cell = new PdfPCell(new Phrase(code, font9));
            cell.GrayFill = 2f;
            return cell;
        }

        /// <summary>
        /// A label line above a coded row: the code in a grey cell, the value beside it.
        /// </summary>
        private PdfPTable CodedRow(string code, string label, string value)
        {
            PdfPTable table = new PdfPTable(2);
            table.WidthPercentage = 100;
            table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
            PdfPCell labelCell = new PdfPCell(new Phrase(label, font9));
            // The label spans both columns and has no border, so it reads as a caption above the
            // grey code cell and its value.
            labelCell.Colspan = 2;
            labelCell.Border = PdfPCell.NO_BORDER;
            table.AddCell(labelCell);
            // When the code is an empty string, as for Comments, the grey cell is still drawn but
            // stays empty.
            table.AddCell(Marker(code));
            table.AddCell(new PdfPCell(new Phrase(value, font9)));
            table.SetWidths(new float[] { 5f, 95f });
            return table;
        }

        /// <summary>
        /// A box marked "X" when the fee is paid, and the wording of that fee beside it.
        /// </summary>
        private PdfPTable FeeRow(bool marked, string text)
        {
            PdfPTable table = new PdfPTable(2);
            table.WidthPercentage = 100;
            table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
            // The mark cell keeps its border and so draws a box; it holds a centred "X" only when
            // that fee kind has at least one flagged entry.
            PdfPCell markCell = new PdfPCell(new Phrase(marked ? "  X" : "  ", largefont));
            markCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            PdfPCell textCell = new PdfPCell(new Phrase(text, font9));
            textCell.Border = PdfPCell.NO_BORDER;
            table.AddCell(markCell);
            table.AddCell(textCell);
            // The mark box takes 5% of the width and the fee wording takes the remaining 95%,
            // matching CodedRow so the boxes line up with the code cells above.
            table.SetWidths(new float[] { 5f, 95f });
            return table;
        }

        /// <summary>
        /// Formats a paid amount with two decimals and "." as the separator, so 2500.5 becomes
        /// "2500.50". An unpaid amount becomes twelve dots.
        /// </summary>
        private string Amount(bool paid, decimal amount)
        {
            return paid ? amount.ToString("0.00", CultureInfo.InvariantCulture) : "............";
        }
    }
}
