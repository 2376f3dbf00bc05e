/*
 * Renders one P25PCTObject as a PDF pack: a P25 entry form with a numbered checklist of
 * accompanying documents, a Form P2 register page, a P4 request page per transaction when that
 * request is lodged, and a P8 publication page when that is lodged. Pages are written to a
 * temporary "T.pdf" file. After the document is closed, that file is reread and every page gets a
 * grey rotated "CLIENT GENERATED" text beneath its content. The result is saved under the plain
 * name and the temporary file is deleted. The Document must be open before any Add and closed
 * before the reread, and exceptions come back in the response.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TorteVik.Classes
{
    public partial class CreatePT1PDF
    {
        /// <summary>
        /// On success, returns a PDFGenerationResponse whose documentURL is the final file path and
        /// whose noError is true. On any exception, noError is false, errorMessage holds the
        /// exception message and documentURL is the empty string. pdfFileName is used only as a
        /// file stem: the temporary file is the stem plus "T.pdf" and the output is the stem plus
        /// ".pdf", both in the configured folder. Existing files with those names are overwritten,
        /// because both streams use FileMode.Create.
        /// </summary>
        public PDFGenerationResponse GenerateP25PDF(P25PCTObject pt1Object, string pdfFileName)
        {
            // Created before the try so the catch block can fill the same object. Its fields are
            // set in only two places: at the end of the try after the final file exists, or in the
            // catch.
            PDFGenerationResponse pdfResponse = new PDFGenerationResponse();
            // PageSize.A4 in iTextSharp is 595 by 842 points, and this constructor gives 36-point
            // margins on every side. That leaves 523 points of text width, and every table added
            // straight to the document takes its WidthPercentage and SetWidths shares from that
            // width. Example: a 100 percent table with shares {30, 35, 35} gets columns of about
            // 157, 183 and 183 points.
            iTextSharp.text.Document doc = new iTextSharp.text.Document(PageSize.A4);
            try
            {
                // AppSettings returns null when the PTDocuments key is absent, and C# string
                // concatenation treats null as empty, so the files would then be created relative
                // to the working directory. The setting is joined to the stem by plain
                // concatenation, so it must end with a directory separator for the files to land
                // inside that folder rather than beside it with a prefixed name.
                string path = ConfigurationManager.AppSettings["PTDocuments"];
                string name = pdfFileName;
                // The writer is bound to the temporary file, not the final one; the final file is
                // produced later by stamping a copy of this one. For a stem ABC the temporary file
                // is ABCT.pdf and the final one ABC.pdf, in the same folder. The FileStream is not
                // kept in a variable, so it is closed only through the document and writer.
                PdfWriter wri = PdfWriter.GetInstance(doc, new FileStream(path + name + "T.pdf", FileMode.Create));
                // Font objects shared by the whole method, with sizes in points. Read the family
                // and style from each constructor rather than from the variable name. NormalFont7
                // carries most P25 text and NormalFont most later text. BoldFont7 and BoldFontH
                // show patent-of-addition numbers, StrikethruFont7 the crossed-out addition
                // sentence, DBoldFontH the REGISTER OF PATENTS title, BigBarcode the NONE
                // placeholders and the long rule, and BigFontH the MISSING PICTURE notices.
                Font NormalFontH = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
                Font BoldFontH = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font NormalFontH7 = new Font(Font.FontFamily.HELVETICA, 7, Font.NORMAL);
                // At 3 points this font is for spacer paragraphs only. A blank paragraph in it
                // adds a much thinner vertical gap than a blank paragraph created without a font,
                // which uses the document's default 12-point font.
                iTextSharp.text.Font TinyFont = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 3f, Font.NORMAL);
                Font DBoldFontH = new Font(Font.FontFamily.HELVETICA, 9, Font.BOLD);
                Font UnderlineFontH = new Font(Font.FontFamily.HELVETICA, 8, Font.UNDERLINE);
                Font EitalicFontH = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font VeryBigFont = new Font(Font.FontFamily.HELVETICA, 14, Font.BOLD);
                Font NormalFont = new Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL);
                Font NormalBoldFont = new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD);
                Font TableHeading = new Font(Font.FontFamily.TIMES_ROMAN, 10, Font.BOLD);
                iTextSharp.text.Font NormalFont12 = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 12, Font.NORMAL);
                iTextSharp.text.Font NormalFont7 = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 7, Font.NORMAL);
                iTextSharp.text.Font BoldFont7 = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 7, Font.BOLD);
                iTextSharp.text.Font StrikethruFont7 = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 7, Font.STRIKETHRU);
                iTextSharp.text.Font BigFontH = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 20, Font.BOLD);
                iTextSharp.text.Font BigBarcode = new Font(Font.FontFamily.HELVETICA, 15, Font.BOLD);
                iTextSharp.text.Font NormalFont9 = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 9, Font.BOLD);
                iTextSharp.text.Font BigCorbeles = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 12, Font.BOLD);
                iTextSharp.text.Font BigArial = new iTextSharp.text.Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                iTextSharp.text.Font UnderlinedFont = new iTextSharp.text.Font(Font.FontFamily.TIMES_ROMAN, 15, Font.BOLD);
                UnderlinedFont.IsUnderlined();
                // Must come after PdfWriter.GetInstance attaches the writer and before the first
                // Add. iTextSharp throws if body content is added to a document that is not yet
                // open, and that exception would end in the catch below.
                doc.Open();
                ////////////////////////////////////////////////////////////
                ////DRAWING TABLE FOR FIRST PAGE HEADING
                ////////////////////////////////////////////////////////////
                PdfPTable tab100000 = new PdfPTable(1);
                // DefaultCell settings apply only to cells the table builds itself, such as when a
                // string or a nested PdfPTable is passed to AddCell. A PdfPCell passed to AddCell
                // keeps its own properties, which is why the heading cell below sets NO_BORDER on
                // itself.
                tab100000.DefaultCell.Border = 0;
                tab100000.WidthPercentage = 100;
                tab100000.HorizontalAlignment = 1;
                //outer cel
                PdfPCell cel100000 = new PdfPCell();
                cel100000.VerticalAlignment = 1;
                // Content enters cells through AddElement, which puts a PdfPCell in composite
                // mode. In that mode each Paragraph's own Alignment decides where its text sits,
                // so every heading line sets Alignment itself instead of relying on the cell's
                // HorizontalAlignment.
                Paragraph pars1h10 = new Paragraph("P25", NormalFont);
                pars1h10.Alignment = Element.ALIGN_RIGHT;
                cel100000.AddElement(pars1h10);
                Paragraph pars1h11 = new Paragraph("REPUBLIC OF SOUTH AFRICA", NormalFont);
                pars1h11.Alignment = Element.ALIGN_CENTER;
                cel100000.AddElement(pars1h11);
                Paragraph pars1h12 = new Paragraph("PATENTS ACT, 1978", NormalFont);
                pars1h12.Alignment = Element.ALIGN_CENTER;
                cel100000.AddElement(pars1h12);
                Paragraph pars1h13 = new Paragraph("ENTRY OF INTERNATIONAL APPLICATION", NormalBoldFont);
                pars1h13.Alignment = Element.ALIGN_CENTER;
                cel100000.AddElement(pars1h13);
                Paragraph pars1h14 = new Paragraph("UNDER THE PATENT COOPERATION TREATY", NormalBoldFont);
                pars1h14.Alignment = Element.ALIGN_CENTER;
                cel100000.AddElement(pars1h14);
                Paragraph pars1h15 = new Paragraph("INTO SOUTH AFRICAN NATIONAL PHASE", NormalBoldFont);
                pars1h15.Alignment = Element.ALIGN_CENTER;
                cel100000.AddElement(pars1h15);
                Paragraph pars1h16 = new Paragraph("AND ACKNOWLEDGMENT OF RECEIPT", NormalBoldFont);
                pars1h16.Alignment = Element.ALIGN_CENTER;
                cel100000.AddElement(pars1h16);
                Paragraph pars1h17 = new Paragraph("(Section 42E(1) - Regulation 67B)", NormalFont7);
                pars1h17.Alignment = Element.ALIGN_CENTER;
                cel100000.AddElement(pars1h17);
                Paragraph pars1h18 = new Paragraph("The processing under the Patents Act, 1978 of the undermentioned international application designating South Africa is hereby requested on the basis of this form.", NormalFont7);
                pars1h18.Alignment = Element.ALIGN_CENTER;
                cel100000.AddElement(pars1h18);
                // With its border removed, the single heading cell prints as free text even though
                // it sits in a table. The table mainly groups the heading lines so they are added
                // to the page together.
                cel100000.Border = iTextSharp.text.Rectangle.NO_BORDER;
                cel100000.HorizontalAlignment = 1;
                tab100000.AddCell(cel100000);
                doc.Add(tab100000);
                // This blank paragraph in the default font leaves a full line of space between the
                // heading and the official numbers block. Later gaps use the 3-point TinyFont or
                // NormalFont7 when a smaller space is wanted.
                doc.Add(new Paragraph("  "));
                ////////////////////////////////////////////////////////////
                ////DRAWING TABLE FOR OFFICIAL NUMBERS
                ////////////////////////////////////////////////////////////
                PdfPTable tab10500 = new PdfPTable(3);
                tab10500.WidthPercentage = 100;
                tab10500.HorizontalAlignment = 0;
                //row1
                PdfPCell cel10510 = new PdfPCell();
                cel10510.VerticalAlignment = 0;
                Paragraph par10510 = new Paragraph("Official Application No.", NormalFont7);
                par10510.Alignment = Element.ALIGN_CENTER;
                cel10510.AddElement(par10510);
                PdfPCell cel10520 = new PdfPCell();
                cel10520.VerticalAlignment = 0;
                cel10520.AddElement(new Paragraph(" ", NormalFont7));
                // This borderless middle cell leaves an empty gap between the two bordered label
                // boxes. The value row keeps the gap open with its own borderless fourth cell in
                // the same 35-share position.
                cel10520.Border = iTextSharp.text.Rectangle.NO_BORDER;
                PdfPCell cel10530 = new PdfPCell();
                cel10530.VerticalAlignment = 0;
                Paragraph par10530 = new Paragraph("Applicant's or Agent's Reference", NormalFont7);
                par10530.Alignment = Element.ALIGN_CENTER;
                cel10530.AddElement(par10530);
                tab10500.AddCell(cel10510);
                tab10500.AddCell(cel10520);
                tab10500.AddCell(cel10530);
                float[] wd10500 = new float[] { 30, 35, 35 };
                tab10500.SetWidths(wd10500);
                doc.Add(tab10500);
                PdfPTable tab10700 = new PdfPTable(5);
                tab10700.WidthPercentage = 100;
                tab10700.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel10710 = new PdfPCell();
                cel10710.VerticalAlignment = 0;
                cel10710.AddElement(new Paragraph(" ", NormalFont7));
                // The " 21" and " 01" labels and the NONE placeholder are fixed text. Nothing from
                // pt1Object fills the official application number on this page. The blank
                // paragraphs around each label make those small boxes as tall as the 15-point NONE
                // cell beside them.
                cel10710.AddElement(new Paragraph(" 21", NormalFont7));
                cel10710.AddElement(new Paragraph(" ", NormalFont7));
                PdfPCell cel10720 = new PdfPCell();
                cel10720.VerticalAlignment = 0;
                cel10720.AddElement(new Paragraph(" ", NormalFont7));
                cel10720.AddElement(new Paragraph(" 01", NormalFont7));
                cel10720.AddElement(new Paragraph(" ", NormalFont7));
                PdfPCell cel10730 = new PdfPCell();
                cel10730.VerticalAlignment = 0;
                cel10730.AddElement(new Paragraph("NONE", BigBarcode));
                PdfPCell cel10740 = new PdfPCell();
                cel10740.VerticalAlignment = 0;
                cel10740.AddElement(new Paragraph(" ", NormalFont7));
                cel10740.Border = iTextSharp.text.Rectangle.NO_BORDER;
                PdfPCell cel10750 = new PdfPCell();
                cel10750.VerticalAlignment = 0;
                cel10750.AddElement(new Paragraph(" ", NormalFont7));
                // uniqueReference goes in the last column, under the "Applicant's or Agent's
                // Reference" label. A blank 7-point paragraph above it pushes it down inside the
                // cell. A null reference is passed straight to the Paragraph constructor.
                Paragraph par10750 = new Paragraph(pt1Object.uniqueReference, NormalFont7);
                par10750.Alignment = Element.ALIGN_CENTER;
                cel10750.AddElement(par10750);
                tab10700.AddCell(cel10710);
                tab10700.AddCell(cel10720);
                tab10700.AddCell(cel10730);
                tab10700.AddCell(cel10740);
                tab10700.AddCell(cel10750);
                float[] wd10700 = new float[] { 5, 5, 20, 35, 35 };
                tab10700.SetWidths(wd10700);
                doc.Add(tab10700);
                doc.Add(new Paragraph(" ", TinyFont));
                // Labels and values for the international numbers are two separate three-column
                // tables with the same 33/33/34 shares, so each value lines up under its label.
                // The same split is used again for the values on the P2 page.
                PdfPTable tab10900 = new PdfPTable(3);
                tab10900.WidthPercentage = 100;
                tab10900.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel10900 = new PdfPCell();
                cel10900.VerticalAlignment = 0;
                cel10900.AddElement(new Paragraph("International Application No.", NormalFont7));
                PdfPCell cel109010 = new PdfPCell();
                cel109010.VerticalAlignment = 0;
                cel109010.AddElement(new Paragraph("International filling Date", NormalFont7));
                PdfPCell cel10920 = new PdfPCell();
                cel10920.VerticalAlignment = 0;
                cel10920.AddElement(new Paragraph("Priority Date", NormalFont7));
                tab10900.AddCell(cel10900);
                tab10900.AddCell(cel109010);
                tab10900.AddCell(cel10920);
                float[] wd10900 = new float[] { 33, 33, 34 };
                tab10900.SetWidths(wd10900);
                doc.Add(tab10900);
                PdfPTable tab101000 = new PdfPTable(3);
                tab101000.WidthPercentage = 100;
                tab101000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel101010 = new PdfPCell();
                cel101010.VerticalAlignment = 0;
                cel101010.AddElement(new Paragraph(pt1Object.pctNumber, NormalFont7));
                PdfPCell cel1010110 = new PdfPCell();
                cel1010110.VerticalAlignment = 0;
                // The cell prints whatever cm.CustomizeDate returns for internationalFilingDate.
                // The priority cell beside it guards against null before making the same call.
                cel1010110.AddElement(new Paragraph(cm.CustomizeDate(pt1Object.internationalFilingDate), NormalFont7));
                PdfPCell cel101020 = new PdfPCell();
                cel101020.VerticalAlignment = 0;
                // A null priorityDate gives a cell with a single space, so the bordered row keeps
                // its height. Otherwise the text returned by cm.CustomizeDate for the date is
                // shown.
                if (pt1Object.priorityDate != null)
                    cel101020.AddElement(new Paragraph(cm.CustomizeDate(pt1Object.priorityDate), NormalFont7));
                else
                    cel101020.AddElement(new Paragraph(" ", NormalFont7));
                tab101000.AddCell(cel101010);
                tab101000.AddCell(cel1010110);
                tab101000.AddCell(cel101020);
                float[] wd101000 = new float[] { 33, 33, 34 };
                tab101000.SetWidths(wd101000);
                doc.Add(tab101000);
                // Shares {5, 95} give a narrow column for the " 71" label and a wide caption
                // column. The applicant text follows in its own full-width table, so it can run to
                // any length without widening the label column.
                PdfPTable tab101100 = new PdfPTable(2);
                tab101100.WidthPercentage = 100;
                tab101100.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1011110 = new PdfPCell();
                cel1011110.VerticalAlignment = 0;
                cel1011110.AddElement(new Paragraph(" 71", NormalFont7));
                PdfPCell cel10111120 = new PdfPCell();
                cel10111120.VerticalAlignment = 0;
                cel10111120.AddElement(new Paragraph(" Full Name(s) of Applicant(s)", NormalFont7));
                tab101100.AddCell(cel1011110);
                tab101100.AddCell(cel10111120);
                float[] wd1011100 = new float[] { 5, 95 };
                tab101100.SetWidths(wd1011100);
                doc.Add(tab101100);
                PdfPTable tab1011200 = new PdfPTable(1);
                tab1011200.WidthPercentage = 100;
                tab1011200.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1011130 = new PdfPCell();
                cel1011130.VerticalAlignment = 0;
                // Either branch adds one Phrase per applicant to the same cell, in array order,
                // using the text from cm.ApplicantAddressToString, so the cell grows to fit all
                // applicants. An empty applicant array leaves the box empty. A null array throws,
                // and the whole PDF ends in the catch as an error response.
                if (pt1Object.applicant.Length > 2)
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        cel1011130.AddElement(new iTextSharp.text.Phrase(cm.ApplicantAddressToString(pt1Object.applicant[i]), NormalFont7));
                    }
                }
                else
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        cel1011130.AddElement(new iTextSharp.text.Phrase(cm.ApplicantAddressToString(pt1Object.applicant[i]), NormalFont7));
                    }
                }
                tab1011200.AddCell(cel1011130);
                // One share in a one-column table is a formality: the single column always takes
                // the whole table width, whatever the share value.
                float[] wd10112 = new float[] { 100 };
                tab1011200.SetWidths(wd10112);
                doc.Add(tab1011200);
                doc.Add(new Paragraph(" "));
                // The title block repeats the caption-then-box pattern of the applicant block: a
                // {5, 95} row holding " 54" and the caption, then a full-width box holding
                // patentTitle as given. A long title wraps inside its box.
                PdfPTable tab101120 = new PdfPTable(2);
                tab101120.WidthPercentage = 100;
                tab101120.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel101011110 = new PdfPCell();
                cel101011110.VerticalAlignment = 0;
                cel101011110.AddElement(new Paragraph(" 54", NormalFont7));
                PdfPCell cel101011120 = new PdfPCell();
                cel101011120.VerticalAlignment = 0;
                cel101011120.AddElement(new Paragraph(" Title of invention", NormalFont7));
                tab101120.AddCell(cel101011110);
                tab101120.AddCell(cel101011120);
                float[] wd10101120 = new float[] { 5, 95 };
                tab101120.SetWidths(wd10101120);
                doc.Add(tab101120);
                PdfPTable tab10101121 = new PdfPTable(1);
                tab10101121.WidthPercentage = 100;
                tab10101121.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1011113 = new PdfPCell();
                cel1011113.VerticalAlignment = 0;
                cel1011113.AddElement(new Paragraph(pt1Object.patentTitle, NormalFont7));
                tab10101121.AddCell(cel1011113);
                doc.Add(tab10101121);
                // A blank NormalFont7 paragraph gives a 7-point-high gap, smaller than the
                // default-font blank lines used between the larger blocks.
                doc.Add(new Paragraph(" ", NormalFont7));
                PdfPTable tab1011201 = new PdfPTable(1);
                tab1011201.WidthPercentage = 100;
                tab1011201.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1011130011 = new PdfPCell();
                cel1011130011.VerticalAlignment = 0;
                cel1011130011.AddElement(new Paragraph(" The applicant has claimed priority (if any) as set out in the abovementioned international application", NormalFont7));
                tab1011201.AddCell(cel1011130011);
                doc.Add(tab1011201);
                doc.Add(new Paragraph(" "));
                PdfPTable tab10111200 = new PdfPTable(1);
                tab10111200.WidthPercentage = 100;
                tab10111200.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel101101130 = new PdfPCell();
                cel101101130.VerticalAlignment = 0;
                // The patent-of-addition sentence is always printed. It comes out in the 7-point
                // strikethrough font, so it reads as crossed out, when additionToPatentNo is the
                // empty string. In every other case, including null, it comes out in normal type.
                // p2Register is dereferenced here, so a null p2Register throws into the catch.
                if (pt1Object.p2Register.additionToPatentNo != "")
                {
                    cel101101130.AddElement(new Paragraph(" This application is for a patent of addition to patent application No.", NormalFont7));
                }
                else
                {
                    cel101101130.AddElement(new Paragraph(" This application is for a patent of addition to patent application No.", StrikethruFont7));
                }
                tab10111200.AddCell(cel101101130);
                doc.Add(tab10111200);
                // Shares {5, 5, 90} repeat the " 21" and " 01" labels from the header, followed by
                // a wide box for the earlier application's number.
                PdfPTable tab101112200 = new PdfPTable(3);
                tab101112200.WidthPercentage = 100;
                tab101112200.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel10111013110 = new PdfPCell();
                cel10111013110.VerticalAlignment = 0;
                cel10111013110.AddElement(new Paragraph(" 21", NormalFont7));
                PdfPCell cel1010111013120 = new PdfPCell();
                cel1010111013120.VerticalAlignment = 0;
                cel1010111013120.AddElement(new Paragraph(" 01", NormalFont7));
                PdfPCell cel10101011013130 = new PdfPCell();
                cel10101011013130.VerticalAlignment = 0;
                // This row tests for null instead of the empty string. A null value gives a blank
                // cell. An empty string gives an empty bold paragraph, so nothing visible is
                // printed in either case, and any other value prints in 7-point bold.
                if (pt1Object.p2Register.additionToPatentNo != null)
                    cel10101011013130.AddElement(new Paragraph(pt1Object.p2Register.additionToPatentNo, BoldFont7));
                else
                    cel10101011013130.AddElement(new Paragraph(" ", NormalFont7));
                tab101112200.AddCell(cel10111013110);
                tab101112200.AddCell(cel1010111013120);
                tab101112200.AddCell(cel10101011013130);
                float[] wd101011100 = new float[] { 5, 5, 90 };
                tab101112200.SetWidths(wd101011100);
                doc.Add(tab101112200);
                doc.Add(new Paragraph(" ", NormalFont7));
                // Column shares {84, 5, 3, 5, 3} give a wide statement column followed by YES, its
                // box, NO and its box. The YES box gets " X" unconditionally and the NO box is
                // always blank, so this answer does not depend on any field of pt1Object.
                PdfPTable tab101112201 = new PdfPTable(5);
                tab101112201.WidthPercentage = 100;
                tab101112201.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel101013110 = new PdfPCell();
                cel101013110.VerticalAlignment = 0;
                cel101013110.AddElement(new Paragraph("The abovementioned international application was filed in English or has been published under the Patent Cooperation Treaty in English", NormalFont7));
                PdfPCell cel1010113120 = new PdfPCell();
                cel1010113120.VerticalAlignment = 0;
                cel1010113120.AddElement(new Paragraph("YES", NormalFont7));
                PdfPCell cel101013130 = new PdfPCell();
                cel101013130.VerticalAlignment = 0;
                cel101013130.AddElement(new Paragraph(" X", NormalFont7));
                PdfPCell cel100113120 = new PdfPCell();
                cel100113120.VerticalAlignment = 0;
                cel100113120.AddElement(new Paragraph("NO", NormalFont7));
                PdfPCell cel10013110 = new PdfPCell();
                cel10013110.VerticalAlignment = 0;
                cel10013110.AddElement(new Paragraph(" ", NormalFont7));
                tab101112201.AddCell(cel101013110);
                tab101112201.AddCell(cel1010113120);
                tab101112201.AddCell(cel101013130);
                tab101112201.AddCell(cel100113120);
                tab101112201.AddCell(cel10013110);
                float[] wd101112201 = new float[] { 84, 5, 3, 5, 3 };
                tab101112201.SetWidths(wd101112201);
                doc.Add(tab101112201);
                doc.Add(new Paragraph(" ", NormalFont7));
                PdfPTable tab00011200 = new PdfPTable(1);
                // At 70 percent width and HorizontalAlignment 0 (Element.ALIGN_LEFT), this caption
                // box is narrower than the full-width checklist rows below it and sits against the
                // left margin.
                tab00011200.WidthPercentage = 70;
                tab00011200.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel10011130 = new PdfPCell();
                cel10011130.VerticalAlignment = 0;
                cel10011130.AddElement(new Paragraph("This application is accompanied by:", NormalFont7));
                tab00011200.AddCell(cel10011130);
                doc.Add(tab00011200);
                // Fetched here but used only after the fixed and conditional rows, as the last
                // group of numbered entries. Each entry returned becomes one ticked row showing
                // its listDescription.
                AccompaningDocListObject[] polData = cm.GetPatentAccompaningListP25(pt1Object);
                // Every checklist row is its own three-column table with shares {5, 5, 90}: a
                // bordered tick box, a bordered number and a borderless description. Rows 1 to 6
                // always appear, with " X" in the box when their condition holds and a single
                // space otherwise, so unticked rows keep the same height.
                PdfPTable tab11000 = new PdfPTable(3);
                tab11000.WidthPercentage = 100;
                tab11000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel110110 = new PdfPCell();
                cel110110.VerticalAlignment = 0;
                // Row 1 is ticked when cm.DocumentExists reports an attachment with code "TLA"
                // among recAttachments, or when filedInEnglish is true. Either condition alone is
                // enough.
                if (cm.DocumentExists(pt1Object.recAttachments, "TLA")
                    || pt1Object.filedInEnglish == true)
                    cel110110.AddElement(new Paragraph(" X", NormalFont7));
                else
                    cel110110.AddElement(new Paragraph(" ", NormalFont7));
                PdfPCell cel110120 = new PdfPCell();
                cel110120.VerticalAlignment = 0;
                cel110120.AddElement(new Paragraph(" 1.", NormalFont7));
                PdfPCell cel110130 = new PdfPCell();
                cel110130.VerticalAlignment = 0;
                cel110130.AddElement(new Paragraph(" Translation of the international application", NormalFont7));
                cel110130.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab11000.AddCell(cel110110);
                tab11000.AddCell(cel110120);
                tab11000.AddCell(cel110130);
                float[] wd110100 = new float[] { 5, 5, 90 };
                tab11000.SetWidths(wd110100);
                doc.Add(tab11000);
                PdfPTable tab4000 = new PdfPTable(3);
                tab4000.WidthPercentage = 100;
                tab4000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel30110 = new PdfPCell();
                cel30110.VerticalAlignment = 0;
                // Row 2 is ticked only on the result of cm.DocumentExists for the "PRD" attachment
                // code. recAttachments is passed as it stands, including when it is null or empty.
                if (cm.DocumentExists(pt1Object.recAttachments, "PRD"))
                    cel30110.AddElement(new Paragraph(" X", NormalFont7));
                else
                    cel30110.AddElement(new Paragraph(" ", NormalFont7));
                PdfPCell cel30120 = new PdfPCell();
                cel30120.VerticalAlignment = 0;
                cel30120.AddElement(new Paragraph(" 2.", NormalFont7));
                PdfPCell cel30130 = new PdfPCell();
                cel30130.VerticalAlignment = 0;
                cel30130.AddElement(new Paragraph(" Certified priority document(s)", NormalFont7));
                cel30130.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab4000.AddCell(cel30110);
                tab4000.AddCell(cel30120);
                tab4000.AddCell(cel30130);
                float[] wd40 = new float[] { 5, 5, 90 };
                tab4000.SetWidths(wd40);
                doc.Add(tab4000);
                PdfPTable tab5000 = new PdfPTable(3);
                tab5000.WidthPercentage = 100;
                tab5000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel40110 = new PdfPCell();
                cel40110.VerticalAlignment = 0;
                // Row 3 follows the same presence check with the "TLP" attachment code.
                if (cm.DocumentExists(pt1Object.recAttachments, "TLP"))
                    cel40110.AddElement(new Paragraph(" X", NormalFont7));
                else
                    cel40110.AddElement(new Paragraph(" ", NormalFont7));
                PdfPCell cel40120 = new PdfPCell();
                cel40120.VerticalAlignment = 0;
                cel40120.AddElement(new Paragraph(" 3.", NormalFont7));
                PdfPCell cel40130 = new PdfPCell();
                cel40130.VerticalAlignment = 0;
                cel40130.AddElement(new Paragraph(" Translation(s) of the priority document(s)", NormalFont7));
                cel40130.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab5000.AddCell(cel40110);
                tab5000.AddCell(cel40120);
                tab5000.AddCell(cel40130);
                float[] wd50 = new float[] { 5, 5, 90 };
                tab5000.SetWidths(wd50);
                doc.Add(tab5000);
                PdfPTable tab1711011 = new PdfPTable(3);
                tab1711011.WidthPercentage = 100;
                tab1711011.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel17110110 = new PdfPCell();
                cel17110110.VerticalAlignment = 0;
                // Rows 4 to 6 depend on the lodged flags on pt1Object rather than on attachment
                // codes. Each flag must be exactly true to tick its box.
                if (pt1Object.p2RegisterLodged == true)
                    cel17110110.AddElement(new Paragraph(" X", NormalFont7));
                else
                    cel17110110.AddElement(new Paragraph(" ", NormalFont7));
                PdfPCell cel17110120 = new PdfPCell();
                cel17110120.VerticalAlignment = 0;
                cel17110120.AddElement(new Paragraph(" 4.", NormalFont7));
                PdfPCell cel17110130 = new PdfPCell();
                cel17110130.VerticalAlignment = 0;
                cel17110130.AddElement(new Paragraph(" A copy of the Form P2 (particulars for the register)", NormalFont7));
                cel17110130.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab1711011.AddCell(cel17110110);
                tab1711011.AddCell(cel17110120);
                tab1711011.AddCell(cel17110130);
                float[] wd1711011 = new float[] { 5, 5, 90 };
                tab1711011.SetWidths(wd1711011);
                doc.Add(tab1711011);
                PdfPTable tab17101102 = new PdfPTable(3);
                tab17101102.WidthPercentage = 100;
                tab17101102.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel171101110 = new PdfPCell();
                cel171101110.VerticalAlignment = 0;
                if (pt1Object.p3DeclarationLodged == true)
                    cel171101110.AddElement(new Paragraph(" X", NormalFont7));
                else
                    cel171101110.AddElement(new Paragraph(" ", NormalFont7));
                PdfPCell cel171101120 = new PdfPCell();
                cel171101120.VerticalAlignment = 0;
                cel171101120.AddElement(new Paragraph(" 5.", NormalFont7));
                PdfPCell cel171101130 = new PdfPCell();
                cel171101130.VerticalAlignment = 0;
                cel171101130.AddElement(new Paragraph(" A declaration and power of attorney on Form P3", NormalFont7));
                cel171101130.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab17101102.AddCell(cel171101110);
                tab17101102.AddCell(cel171101120);
                tab17101102.AddCell(cel171101130);
                float[] wd17101102 = new float[] { 5, 5, 90 };
                tab17101102.SetWidths(wd17101102);
                doc.Add(tab17101102);
                PdfPTable tab171011021 = new PdfPTable(3);
                tab171011021.WidthPercentage = 100;
                tab171011021.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1711011011 = new PdfPCell();
                cel1711011011.VerticalAlignment = 0;
                if (pt1Object.p26StatementLodged == true)
                    cel1711011011.AddElement(new Paragraph(" X", NormalFont7));
                else
                    cel1711011011.AddElement(new Paragraph(" ", NormalFont7));
                PdfPCell cel1711011012 = new PdfPCell();
                cel1711011012.VerticalAlignment = 0;
                cel1711011012.AddElement(new Paragraph(" 6.", NormalFont7));
                PdfPCell cel1711011013 = new PdfPCell();
                cel1711011013.VerticalAlignment = 0;
                cel1711011013.AddElement(new Paragraph(" Statement on the use of indigenous biological resource, genetic resource traditional knowledge or use on Form P26", NormalFont7));
                cel1711011013.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab171011021.AddCell(cel1711011011);
                tab171011021.AddCell(cel1711011012);
                tab171011021.AddCell(cel1711011013);
                float[] wd171011021 = new float[] { 5, 5, 90 };
                tab171011021.SetWidths(wd171011021);
                doc.Add(tab171011021);
                // p8Count holds the number of the last row printed. It starts at 6 because rows 1
                // to 6 above are fixed, and every later row increments it before printing, so
                // numbering never skips whatever subset of rows appears. Example: with P8 lodged,
                // two P4 transactions and an "AIV" attachment, the rows are 7 for Form P.8, 8 and
                // 9 for the transactions and 10 for the assignment. Without P8 the same rows are
                // 7, 8 and 9.
                int p8Count = 6;
                if (pt1Object.p8PublicationLodged == true)
                {
                    p8Count = 7;
                }
                // The Form P.8 row appears only when that flag is set, and it is then always
                // ticked. It takes number 7, set just above, rather than incrementing like the
                // later rows.
                if (pt1Object.p8PublicationLodged == true)
                {
                    PdfPTable tabSome8 = new PdfPTable(3);
                    tabSome8.WidthPercentage = 100;
                    tabSome8.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell celSome81 = new PdfPCell();
                    celSome81.VerticalAlignment = 0;
                    celSome81.AddElement(new Paragraph(" X", NormalFont7));
                    PdfPCell celSome82 = new PdfPCell();
                    celSome82.VerticalAlignment = 0;
                    celSome82.AddElement(new Paragraph(" " + p8Count.ToString() + ".", NormalFont7));
                    PdfPCell celSome83 = new PdfPCell();
                    celSome83.VerticalAlignment = 0;
                    celSome83.AddElement(new Paragraph(" Form P.8", NormalFont7));
                    celSome83.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tabSome8.AddCell(celSome81);
                    tabSome8.AddCell(celSome82);
                    tabSome8.AddCell(celSome83);
                    float[] SomeP81 = new float[] { 5, 5, 90 };
                    tabSome8.SetWidths(SomeP81);
                    doc.Add(tabSome8);
                }
                // Adds one ticked row per P4 transaction, in array order. transactionDetails is
                // read directly here. A null array while the flag is true raises an exception that
                // the catch turns into an error response, and an empty array adds no rows.
                if (pt1Object.p4RequestToRegistrarLodged == true)
                {
                    for (int i = 0; i < pt1Object.p4RequestToRegistrar.transactionDetails.Length; i++)
                    {
                        p8Count = p8Count + 1;
                        PdfPTable tab171011012100 = new PdfPTable(3);
                        tab171011012100.WidthPercentage = 100;
                        tab171011012100.HorizontalAlignment = 0;
                        //outer cel
                        PdfPCell cel17101101211100 = new PdfPCell();
                        cel17101101211100.VerticalAlignment = 0;
                        cel17101101211100.AddElement(new Paragraph(" X", NormalFont7));
                        PdfPCell cel17101101211200 = new PdfPCell();
                        cel17101101211200.VerticalAlignment = 0;
                        cel17101101211200.AddElement(new Paragraph(" " + p8Count.ToString() + ".", NormalFont7));
                        PdfPCell cel17101101211300 = new PdfPCell();
                        cel17101101211300.VerticalAlignment = 0;
                        string tempDes = "";
                        // A transaction with useOwnDescription true shows its
                        // descriptionForDisplay. Otherwise the text comes from GetP4Description
                        // for its transactionCode, so custom wording takes precedence over the
                        // looked-up wording.
                        if (pt1Object.p4RequestToRegistrar.transactionDetails[i].useOwnDescription)
                        {
                            tempDes = pt1Object.p4RequestToRegistrar.transactionDetails[i].descriptionForDisplay;
                        }
                        else
                        {
                            tempDes = GetP4Description(pt1Object.p4RequestToRegistrar.transactionDetails[i].transactionCode);
                        }
                        cel17101101211300.AddElement(new Paragraph(" " + tempDes, NormalFont7));
                        cel17101101211300.Border = iTextSharp.text.Rectangle.NO_BORDER;
                        tab171011012100.AddCell(cel17101101211100);
                        tab171011012100.AddCell(cel17101101211200);
                        tab171011012100.AddCell(cel17101101211300);
                        float[] wd1710110121100 = new float[] { 5, 5, 90 };
                        tab171011012100.SetWidths(wd1710110121100);
                        doc.Add(tab171011012100);
                    }
                }
                // Each attachment code from here on adds at most one ticked row, in the fixed
                // order AIV, APR, ASS, DOA, SEQ, because cm.DocumentExists yields a single yes or
                // no however many attachments share a code. Each row's number is p8Count after its
                // own increment, so it is always one past the row printed before it.
                if (cm.DocumentExists(pt1Object.recAttachments, "AIV"))
                {
                    p8Count = p8Count + 1;
                    PdfPTable tab171011012101 = new PdfPTable(3);
                    tab171011012101.WidthPercentage = 100;
                    tab171011012101.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell cel171011012110100 = new PdfPCell();
                    cel171011012110100.VerticalAlignment = 0;
                    if (cm.DocumentExists(pt1Object.recAttachments, "AIV"))
                        cel171011012110100.AddElement(new Paragraph(" X", NormalFont7));
                    else
                        cel171011012110100.AddElement(new Paragraph(" ", NormalFont7));
                    PdfPCell cel171011012110200 = new PdfPCell();
                    cel171011012110200.VerticalAlignment = 0;
                    cel171011012110200.AddElement(new Paragraph(" " + p8Count.ToString() + ".", NormalFont7));
                    PdfPCell cel171011012110300 = new PdfPCell();
                    cel171011012110300.VerticalAlignment = 0;
                    cel171011012110300.AddElement(new Paragraph(" Assignment of invention.", NormalFont7));
                    cel171011012110300.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tab171011012101.AddCell(cel171011012110100);
                    tab171011012101.AddCell(cel171011012110200);
                    tab171011012101.AddCell(cel171011012110300);
                    float[] wd17101101211410 = new float[] { 5, 5, 90 };
                    tab171011012101.SetWidths(wd17101101211410);
                    doc.Add(tab171011012101);
                }
                // The APR row uses the same pattern as the AIV row above. Its number depends on
                // which earlier optional rows appeared, so it can be anything from 7 upward.
                if (cm.DocumentExists(pt1Object.recAttachments, "APR"))
                {
                    p8Count = p8Count + 1;
                    PdfPTable tab171011012102 = new PdfPTable(3);
                    tab171011012102.WidthPercentage = 100;
                    tab171011012102.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell cel171011012110102 = new PdfPCell();
                    cel171011012110102.VerticalAlignment = 0;
                    if (cm.DocumentExists(pt1Object.recAttachments, "APR"))
                        cel171011012110102.AddElement(new Paragraph(" X", NormalFont7));
                    else
                        cel171011012110102.AddElement(new Paragraph(" ", NormalFont7));
                    PdfPCell cel171011012110202 = new PdfPCell();
                    cel171011012110202.VerticalAlignment = 0;
                    cel171011012110202.AddElement(new Paragraph(" " + p8Count.ToString() + ".", NormalFont7));
                    PdfPCell cel171011012110302 = new PdfPCell();
                    cel171011012110302.VerticalAlignment = 0;
                    cel171011012110302.AddElement(new Paragraph(" Assignment of priority rights.", NormalFont7));
                    cel171011012110302.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tab171011012102.AddCell(cel171011012110102);
                    tab171011012102.AddCell(cel171011012110202);
                    tab171011012102.AddCell(cel171011012110302);
                    float[] wd1710110121141 = new float[] { 5, 5, 90 };
                    tab171011012102.SetWidths(wd1710110121141);
                    doc.Add(tab171011012102);
                }
                // The ASS row follows the same presence test and numbering, with its own fixed
                // description.
                if (cm.DocumentExists(pt1Object.recAttachments, "ASS"))
                {
                    p8Count = p8Count + 1;
                    PdfPTable tab171011012103 = new PdfPTable(3);
                    tab171011012103.WidthPercentage = 100;
                    tab171011012103.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell cel171011012110103 = new PdfPCell();
                    cel171011012110103.VerticalAlignment = 0;
                    if (cm.DocumentExists(pt1Object.recAttachments, "ASS"))
                        cel171011012110103.AddElement(new Paragraph(" X", NormalFont7));
                    else
                        cel171011012110103.AddElement(new Paragraph(" ", NormalFont7));
                    PdfPCell cel171011012110203 = new PdfPCell();
                    cel171011012110203.VerticalAlignment = 0;
                    cel171011012110203.AddElement(new Paragraph(" " + p8Count.ToString() + ".", NormalFont7));
                    PdfPCell cel171011012110303 = new PdfPCell();
                    cel171011012110303.VerticalAlignment = 0;
                    cel171011012110303.AddElement(new Paragraph(" Assignment documents.", NormalFont7));
                    cel171011012110303.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tab171011012103.AddCell(cel171011012110103);
                    tab171011012103.AddCell(cel171011012110203);
                    tab171011012103.AddCell(cel171011012110303);
                    float[] wd1710110121141023 = new float[] { 5, 5, 90 };
                    tab171011012103.SetWidths(wd1710110121141023);
                    doc.Add(tab171011012103);
                }
                // The DOA row follows the same presence test and numbering, with its own fixed
                // description.
                if (cm.DocumentExists(pt1Object.recAttachments, "DOA"))
                {
                    p8Count = p8Count + 1;
                    PdfPTable tab171011012104 = new PdfPTable(3);
                    tab171011012104.WidthPercentage = 100;
                    tab171011012104.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell cel171011012110104 = new PdfPCell();
                    cel171011012110104.VerticalAlignment = 0;
                    if (cm.DocumentExists(pt1Object.recAttachments, "DOA"))
                        cel171011012110104.AddElement(new Paragraph(" X", NormalFont7));
                    else
                        cel171011012110104.AddElement(new Paragraph(" ", NormalFont7));
                    PdfPCell cel171011012110204 = new PdfPCell();
                    cel171011012110204.VerticalAlignment = 0;
                    cel171011012110204.AddElement(new Paragraph(" " + p8Count.ToString() + ".", NormalFont7));
                    PdfPCell cel171011012110304 = new PdfPCell();
                    cel171011012110304.VerticalAlignment = 0;
                    cel171011012110304.AddElement(new Paragraph(" Deed of assignment.", NormalFont7));
                    cel171011012110304.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tab171011012104.AddCell(cel171011012110104);
                    tab171011012104.AddCell(cel171011012110204);
                    tab171011012104.AddCell(cel171011012110304);
                    float[] wd17101101211041020 = new float[] { 5, 5, 90 };
                    tab171011012104.SetWidths(wd17101101211041020);
                    doc.Add(tab171011012104);
                }
                // The SEQ row is the last attachment-code row. Only the rows from the
                // accompanying-document list can follow it.
                if (cm.DocumentExists(pt1Object.recAttachments, "SEQ"))
                {
                    p8Count = p8Count + 1;
                    PdfPTable tab171011012105 = new PdfPTable(3);
                    tab171011012105.WidthPercentage = 100;
                    tab171011012105.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell cel171011012110105 = new PdfPCell();
                    cel171011012110105.VerticalAlignment = 0;
                    if (cm.DocumentExists(pt1Object.recAttachments, "SEQ"))
                        cel171011012110105.AddElement(new Paragraph(" X", NormalFont7));
                    else
                        cel171011012110105.AddElement(new Paragraph(" ", NormalFont7));
                    PdfPCell cel171011012110205 = new PdfPCell();
                    cel171011012110205.VerticalAlignment = 0;
                    cel171011012110205.AddElement(new Paragraph(" " + p8Count.ToString() + ".", NormalFont7));
                    PdfPCell cel171011012110305 = new PdfPCell();
                    cel171011012110305.VerticalAlignment = 0;
                    cel171011012110305.AddElement(new Paragraph(" Sequence listing.", NormalFont7));
                    cel171011012110305.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tab171011012105.AddCell(cel171011012110105);
                    tab171011012105.AddCell(cel171011012110205);
                    tab171011012105.AddCell(cel171011012110305);
                    float[] wd1710110121051 = new float[] { 5, 5, 90 };
                    tab171011012105.SetWidths(wd1710110121051);
                    doc.Add(tab171011012105);
                }
                // Rows from cm.GetPatentAccompaningListP25 come last and are always ticked, each
                // numbered one past the row before. A null result adds no rows. An empty array
                // also adds none, because the foreach body never runs.
                if (polData != null)
                {
                    foreach (AccompaningDocListObject polResult in polData)
                    {
                        p8Count = p8Count + 1;
                        PdfPTable tab171011012106 = new PdfPTable(3);
                        tab171011012106.WidthPercentage = 100;
                        tab171011012106.HorizontalAlignment = 0;
                        //outer cel
                        PdfPCell cel171011012110106 = new PdfPCell();
                        cel171011012110106.VerticalAlignment = 0;
                        cel171011012110106.AddElement(new Paragraph(" X", NormalFont7));
                        PdfPCell cel171011012110206 = new PdfPCell();
                        cel171011012110206.VerticalAlignment = 0;
                        cel171011012110206.AddElement(new Paragraph(" " + p8Count.ToString() + ".", NormalFont7));
                        PdfPCell cel171011012110306 = new PdfPCell();
                        cel171011012110306.VerticalAlignment = 0;
                        cel171011012110306.AddElement(new Paragraph(" " + polResult.listDescription, NormalFont7));
                        cel171011012110306.Border = iTextSharp.text.Rectangle.NO_BORDER;
                        tab171011012106.AddCell(cel171011012110106);
                        tab171011012106.AddCell(cel171011012110206);
                        tab171011012106.AddCell(cel171011012110306);
                        float[] wd1710110121061 = new float[] { 5, 5, 90 };
                        tab171011012106.SetWidths(wd1710110121061);
                        doc.Add(tab171011012106);
                    }
                }
                // A 3-point blank paragraph separates the checklist from the address-of-service
                // block with only a thin gap.
                doc.Add(new Paragraph(" ", TinyFont));
                PdfPTable tab17110111009 = new PdfPTable(2);
                tab17110111009.WidthPercentage = 100;
                tab17110111009.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel171101110019 = new PdfPCell();
                cel171101110019.VerticalAlignment = 0;
                cel171101110019.AddElement(new Paragraph(" 74", NormalFont7));
                PdfPCell cel171101110209 = new PdfPCell();
                cel171101110209.VerticalAlignment = 0;
                cel171101110209.AddElement(new Paragraph(" Address of Service:", NormalFont7));
                tab17110111009.AddCell(cel171101110019);
                tab17110111009.AddCell(cel171101110209);
                float[] wd171011100 = new float[] { 5, 95 };
                tab17110111009.SetWidths(wd171011100);
                doc.Add(tab17110111009);
                PdfPTable tab17101101121091 = new PdfPTable(1);
                tab17101101121091.WidthPercentage = 100;
                tab17101101121091.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1711011012091 = new PdfPCell();
                cel1711011012091.VerticalAlignment = 0;
                // The text returned by cm.AddressToString for addressForService is added as a
                // single Phrase. The same call supplies the address on the P2 and P4 pages, so all
                // three pages show the same text.
                cel1711011012091.AddElement(new Phrase(cm.AddressToString(pt1Object.addressForService), NormalFont7));
                tab17101101121091.AddCell(cel1711011012091);
                doc.Add(tab17101101121091);
                doc.Add(new Paragraph(" "));
                // The closing area is three stacked two-column tables with 50/50 shares. The left
                // column holds the hand-filled date line and the applicant signature line, and its
                // cells are borderless. The right column holds the office receipt box: RECEIVED,
                // Official Date Stamp, then the Registrar of Patents line.
                PdfPTable tab17110000120091 = new PdfPTable(2);
                tab17110000120091.WidthPercentage = 100;
                tab17110000120091.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1710000120091 = new PdfPCell();
                cel1710000120091.VerticalAlignment = 0;
                // The runs of spaces inside the string leave room to write the day and the month
                // by hand.
                cel1710000120091.AddElement(new Paragraph(" Dated this               day of    ", NormalFont));
                cel1710000120091.Border = iTextSharp.text.Rectangle.NO_BORDER;
                //outer cel
                PdfPCell cel17000120091 = new PdfPCell();
                cel17000120091.VerticalAlignment = 0;
                Paragraph pars2 = new Paragraph("RECEIVED", NormalFont7);
                pars2.Alignment = Element.ALIGN_CENTER;
                cel17000120091.AddElement(pars2);
                tab17110000120091.AddCell(cel1710000120091);
                tab17110000120091.AddCell(cel17000120091);
                float[] wd17110000120091 = new float[] { 50, 50 };
                tab17110000120091.SetWidths(wd17110000120091);
                doc.Add(tab17110000120091);
                PdfPTable tab171100001200091 = new PdfPTable(2);
                tab171100001200091.WidthPercentage = 100;
                tab171100001200091.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel17100001200091 = new PdfPCell();
                cel17100001200091.VerticalAlignment = 0;
                cel17100001200091.AddElement(new Paragraph(" ", NormalFont7));
                cel17100001200091.Border = iTextSharp.text.Rectangle.NO_BORDER;
                PdfPCell cel17100001200092 = new PdfPCell();
                cel17100001200092.VerticalAlignment = 0;
                Paragraph paraRD = new Paragraph("Official Date Stamp", NormalFont7);
                paraRD.Alignment = Element.ALIGN_CENTER;
                cel17100001200092.AddElement(paraRD);
                tab171100001200091.AddCell(cel17100001200091);
                tab171100001200091.AddCell(cel17100001200092);
                float[] wd171100001200091 = new float[] { 50, 50 };
                tab171100001200091.SetWidths(wd171100001200091);
                doc.Add(tab171100001200091);
                PdfPTable tab1711011011200091 = new PdfPTable(2);
                tab1711011011200091.WidthPercentage = 100;
                tab1711011011200091.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1710011011200091 = new PdfPCell();
                cel1710011011200091.VerticalAlignment = 0;
                cel1710011011200091.AddElement(new Paragraph(" ", DBoldFontH));
                cel1710011011200091.AddElement(new Paragraph(" ................................................................", NormalFont7));
                cel1710011011200091.AddElement(new Paragraph("                 Signature of Applicant(s)", NormalFont7));
                cel1710011011200091.Border = iTextSharp.text.Rectangle.NO_BORDER;
                PdfPCell cel171100111011200091 = new PdfPCell();
                cel171100111011200091.VerticalAlignment = 0;
                cel171100111011200091.AddElement(new Paragraph("  ", NormalFont7));
                Paragraph pars21 = new Paragraph(".............................................", NormalFont7);
                pars21.Alignment = Element.ALIGN_CENTER;
                cel171100111011200091.AddElement(pars21);
                Paragraph pars211 = new Paragraph("Registrar of Patents", NormalFont7);
                pars211.Alignment = Element.ALIGN_CENTER;
                cel171100111011200091.AddElement(pars211);
                tab1711011011200091.AddCell(cel1710011011200091);
                tab1711011011200091.AddCell(cel171100111011200091);
                float[] wd1711011011200091 = new float[] { 50, 50 };
                tab1711011011200091.SetWidths(wd1711011011200091);
                doc.Add(tab1711011011200091);
                doc.Add(new Paragraph("This is returned to the applicant's", NormalFont7));
                doc.Add(new Paragraph("address for service as proof of lodging.", NormalFont7));
                ////////////////////////////////////////////////////////////
                ////DRAWING P2 TABLE FOR FIRST PAGE HEADING
                ////////////////////////////////////////////////////////////
                doc.NewPage();
                PdfPTable tab17000000 = new PdfPTable(1);
                tab17000000.WidthPercentage = 100;
                tab17000000.HorizontalAlignment = 1;
                //outer cel
                PdfPCell cel17000000 = new PdfPCell();
                cel17000000.VerticalAlignment = 1;
                // FORM P2 is printed right-aligned at the top of the page in a borderless cell.
                // The P25, P4 and P8 pages open with the same kind of heading.
                Paragraph pars1h1 = new Paragraph("FORM P2", NormalFont);
                pars1h1.Alignment = Element.ALIGN_RIGHT;
                cel17000000.AddElement(pars1h1);
                cel17000000.Border = iTextSharp.text.Rectangle.NO_BORDER;
                cel17000000.HorizontalAlignment = 1;
                tab17000000.AddCell(cel17000000);
                doc.Add(tab17000000);
                // This three-cell title row is not added to the document directly. It becomes the
                // content of the one-column wrapper table built next, and only the wrapper is
                // added.
                PdfPTable tab1700000 = new PdfPTable(3);
                tab1700000.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab1700000.WidthPercentage = 100;
                tab1700000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel17000000000 = new PdfPCell();
                cel17000000000.VerticalAlignment = 1;
                cel17000000000.AddElement(new Paragraph("REPUBLIC OF SOUTH AFRICA", NormalFont));
                cel17000000000.Border = iTextSharp.text.Rectangle.NO_BORDER;
                PdfPCell cel17000000009 = new PdfPCell();
                cel17000000009.AddElement(new Paragraph("REGISTER OF PATENTS", DBoldFontH));
                cel17000000009.VerticalAlignment = 1;
                cel17000000009.Border = iTextSharp.text.Rectangle.NO_BORDER;
                PdfPCell cel17000009 = new PdfPCell();
                cel17000009.AddElement(new Paragraph("PATENTS ACT, 1978", NormalFont));
                cel17000009.VerticalAlignment = 1;
                cel17000009.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab1700000.AddCell(cel17000000000);
                tab1700000.AddCell(cel17000000009);
                tab1700000.AddCell(cel17000009);
                float[] wd17000000 = new float[] { 33, 33, 33 };
                tab1700000.SetWidths(wd17000000);
                PdfPTable tab17011100000 = new PdfPTable(1);
                // The wrapper's DefaultCell has no border. Because AddCell with a PdfPTable builds
                // the cell from DefaultCell, the nested title row prints without a frame around
                // it.
                tab17011100000.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab17011100000.WidthPercentage = 100;
                tab17011100000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1701100011700000 = new PdfPCell();
                cel1701100011700000.VerticalAlignment = 1;
                cel1701100011700000.FixedHeight = 35f;
                tab17011100000.AddCell(tab1700000);
                // A caption row with 33/33/33 shares. The seven-column value table built next uses
                // {3, 3, 27, 3, 30, 3, 30}. Its groups add up to 33, 33 and 33, so each group of
                // values sits under one caption.
                PdfPTable tab1701110000 = new PdfPTable(3);
                tab1701110000.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab1701110000.WidthPercentage = 100;
                tab1701110000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel170111000000 = new PdfPCell();
                cel170111000000.VerticalAlignment = 1;
                cel170111000000.AddElement(new Paragraph("Official application No.", NormalFont));
                PdfPCell cel17011000009 = new PdfPCell();
                cel17011000009.AddElement(new Paragraph("Lodging date: Provisional", NormalFont));
                cel17011000009.VerticalAlignment = 1;
                PdfPCell cel170111000009 = new PdfPCell();
                cel170111000009.AddElement(new Paragraph("Acceptance date", NormalFont));
                cel170111000009.VerticalAlignment = 1;
                tab1701110000.AddCell(cel170111000000);
                tab1701110000.AddCell(cel17011000009);
                tab1701110000.AddCell(cel170111000009);
                float[] wd170111000 = new float[] { 33, 33, 33 };
                tab1701110000.SetWidths(wd170111000);
                // The seven shares total 99, so each is a fraction of 99. Example: 27 shares are
                // 27/99, about 27.3 percent of 523 points, or roughly 143 points. The labels 21,
                // 01, 22 and 47 sit in the narrow columns; the NONE placeholder and blank spaces
                // fill the wide ones.
                PdfPTable tab17011000 = new PdfPTable(7);
                tab17011000.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab17011000.WidthPercentage = 100;
                tab17011000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1701100000001 = new PdfPCell();
                cel1701100000001.VerticalAlignment = 1;
                cel1701100000001.AddElement(new Paragraph("21", NormalFont));
                PdfPCell cel11701100009 = new PdfPCell();
                cel11701100009.AddElement(new Paragraph("01", NormalFont));
                cel11701100009.VerticalAlignment = 1;
                PdfPCell cel170110000002 = new PdfPCell();
                cel170110000002.AddElement(new Paragraph("NONE", BigBarcode));
                cel170110000002.VerticalAlignment = 1;
                PdfPCell cel17000110002 = new PdfPCell();
                cel17000110002.AddElement(new Paragraph("22", NormalFont));
                cel17000110002.VerticalAlignment = 1;
                PdfPCell cel170011110002 = new PdfPCell();
                cel170011110002.AddElement(new Paragraph(" ", NormalFont));
                cel170011110002.VerticalAlignment = 2;
                PdfPCell cel17001110002 = new PdfPCell();
                cel17001110002.AddElement(new Paragraph("47", NormalFont));
                cel17001110002.VerticalAlignment = 2;
                PdfPCell cel11701110002 = new PdfPCell();
                cel11701110002.AddElement(new Paragraph("", NormalFont));
                cel11701110002.VerticalAlignment = 2;
                tab17011000.AddCell(cel1701100000001);
                tab17011000.AddCell(cel11701100009);
                tab17011000.AddCell(cel170110000002);
                tab17011000.AddCell(cel17000110002);
                tab17011000.AddCell(cel170011110002);
                tab17011000.AddCell(cel17001110002);
                tab17011000.AddCell(cel11701110002);
                float[] wd1701100 = new float[] { 3, 3, 27, 3, 30, 3, 30 };
                tab17011000.SetWidths(wd1701100);
                PdfPTable tab170111000 = new PdfPTable(3);
                tab170111000.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab170111000.WidthPercentage = 100;
                tab170111000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1701110000001 = new PdfPCell();
                cel1701110000001.VerticalAlignment = 1;
                // The caption row for the classification, the national-phase lodging date and the
                // grant date. The six-column value table below uses {3, 30} pairs, each adding up
                // to 33, so each pair sits under one caption.
                cel1701110000001.AddElement(new Paragraph("International classification", NormalFont));
                PdfPCell cel17011000009009 = new PdfPCell();
                cel17011000009009.AddElement(new Paragraph("Lodging date: National Phase", NormalFont));
                cel17011000009009.VerticalAlignment = 1;
                PdfPCell cel170111000009009 = new PdfPCell();
                cel170111000009009.AddElement(new Paragraph("Granted date", NormalFont));
                cel170111000009009.VerticalAlignment = 2;
                tab170111000.AddCell(cel1701110000001);
                tab170111000.AddCell(cel17011000009009);
                tab170111000.AddCell(cel170111000009009);
                float[] wd170111000001 = new float[] { 33, 33, 33 };
                tab1701110000.SetWidths(wd170111000001);
                PdfPTable tab17000000000 = new PdfPTable(6);
                tab17000000000.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab17000000000.WidthPercentage = 100;
                tab17000000000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel170000000000001 = new PdfPCell();
                cel170000000000001.VerticalAlignment = 1;
                cel170000000000001.AddElement(new Paragraph("51", NormalFont));
                PdfPCell cel1111700000009 = new PdfPCell();
                // Only the first pair of this row carries data: the text cm.FormatPTOIPC returns
                // for internationalClassificationNumber, after the "51" label. The other two pairs
                // are blank placeholders for office use.
                cel1111700000009.AddElement(new Paragraph(cm.FormatPTOIPC(pt1Object.p2Register.internationalClassificationNumber), NormalFont));
                cel1111700000009.VerticalAlignment = 1;
                PdfPCell cel170000000000009 = new PdfPCell();
                cel170000000000009.AddElement(new Paragraph("23", NormalFont));
                cel170000000000009.VerticalAlignment = 2;
                PdfPCell cel1700000000000009 = new PdfPCell();
                cel1700000000000009.AddElement(new Paragraph(" ", NormalFont));
                cel1700000000000009.VerticalAlignment = 2;
                PdfPCell cel17707000000000009 = new PdfPCell();
                cel17707000000000009.AddElement(new Paragraph(" ", NormalFont));
                cel17707000000000009.VerticalAlignment = 2;
                PdfPCell cel1700707000000000009 = new PdfPCell();
                cel1700707000000000009.AddElement(new Paragraph(" ", NormalFont));
                cel1700707000000000009.VerticalAlignment = 2;
                tab17000000000.AddCell(cel170000000000001);
                tab17000000000.AddCell(cel1111700000009);
                tab17000000000.AddCell(cel170000000000009);
                tab17000000000.AddCell(cel1700000000000009);
                tab17000000000.AddCell(cel17707000000000009);
                tab17000000000.AddCell(cel1700707000000000009);
                tab17000000000.AddCell(cel11701110002);
                float[] wd1700000000 = new float[] { 3, 30, 3, 30, 3, 30 };
                tab17000000000.SetWidths(wd1700000000);
                // The same International Application No., filing date and priority date labels and
                // values as on the P25 page, here in 8-point NormalFont. They use 33/33/33 shares.
                PdfPTable tab101100000 = new PdfPTable(3);
                tab101100000.WidthPercentage = 100;
                tab101100000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1011010000 = new PdfPCell();
                cel1011010000.VerticalAlignment = 0;
                cel1011010000.AddElement(new Paragraph("International Application No.", NormalFont));
                PdfPCell cel10900010000 = new PdfPCell();
                cel10900010000.VerticalAlignment = 0;
                cel10900010000.AddElement(new Paragraph("International filling Date", NormalFont));
                PdfPCell cel10920001 = new PdfPCell();
                cel10920001.VerticalAlignment = 0;
                cel10920001.AddElement(new Paragraph("Priority Date", NormalFont));
                tab101100000.AddCell(cel1011010000);
                tab101100000.AddCell(cel10900010000);
                tab101100000.AddCell(cel10920001);
                float[] wd101109000 = new float[] { 33, 33, 33 };
                tab101100000.SetWidths(wd101109000);
                PdfPTable tab1011010000 = new PdfPTable(3);
                tab1011010000.WidthPercentage = 100;
                tab1011010000.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel10110100001 = new PdfPCell();
                cel10110100001.VerticalAlignment = 0;
                cel10110100001.AddElement(new Paragraph(pt1Object.pctNumber, NormalFont));
                PdfPCell cel109000100001 = new PdfPCell();
                cel109000100001.VerticalAlignment = 0;
                cel109000100001.AddElement(new Paragraph(cm.CustomizeDate(pt1Object.internationalFilingDate), NormalFont));
                PdfPCell cel109200001 = new PdfPCell();
                cel109200001.VerticalAlignment = 0;
                cel109200001.AddElement(new Paragraph(cm.CustomizeDate(pt1Object.priorityDate), NormalFont));
                tab1011010000.AddCell(cel10110100001);
                tab1011010000.AddCell(cel109000100001);
                tab1011010000.AddCell(cel109200001);
                float[] wd10000011010010 = new float[] { 33, 33, 33 };
                tab1011010000.SetWidths(wd10000011010010);
                // Shares {3, 97} put the "71" label in a narrow column before the caption. The
                // names follow in a separate full-width table, so any number of names fits below.
                PdfPTable tabSec1_1 = new PdfPTable(2);
                tabSec1_1.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tabSec1_1.WidthPercentage = 100;
                tabSec1_1.HorizontalAlignment = 0;
                //outer cel
                PdfPCell tabSec1_1_1 = new PdfPCell();
                tabSec1_1_1.VerticalAlignment = 1;
                tabSec1_1_1.AddElement(new Paragraph("71", NormalFont));
                PdfPCell tabSec1_1_2 = new PdfPCell();
                tabSec1_1_2.VerticalAlignment = 1;
                tabSec1_1_2.AddElement(new Paragraph("Full name(s) of applicant(s)/Patentee(s):", NormalFont));
                tabSec1_1.AddCell(tabSec1_1_1);
                tabSec1_1.AddCell(tabSec1_1_2);
                float[] wdTabSec1_1 = new float[] { 3, 97 };
                tabSec1_1.SetWidths(wdTabSec1_1);
                PdfPTable tabSec2_1 = new PdfPTable(1);
                tabSec2_1.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tabSec2_1.WidthPercentage = 100;
                tabSec2_1.HorizontalAlignment = 0;
                //outer cel
                PdfPCell Sec2_1 = new PdfPCell();
                Sec2_1.VerticalAlignment = 1;
                // Names here come from cm.ApplicantNameToString, one Phrase per applicant in array
                // order; the P25 page used the address variant. A null applicant array throws into
                // the catch, and an empty one leaves the cell empty.
                if (pt1Object.applicant.Length > 2)
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        Sec2_1.AddElement(new iTextSharp.text.Phrase(cm.ApplicantNameToString(pt1Object.applicant[i]), NormalFont7));
                    }
                }
                else
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        Sec2_1.AddElement(new iTextSharp.text.Phrase(cm.ApplicantNameToString(pt1Object.applicant[i]), NormalFont7));
                    }
                }
                tabSec2_1.AddCell(Sec2_1);

                ////////////////SECTION 711
                PdfPTable tab111001 = new PdfPTable(3);
                tab111001.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab111001.WidthPercentage = 100;
                tab111001.HorizontalAlignment = 2;
                //outer cel
                PdfPCell cel1110010 = new PdfPCell();
                cel1110010.VerticalAlignment = 2;
                cel1110010.AddElement(new Paragraph("71 ", NormalFont));
                PdfPCell cel11101110002 = new PdfPCell();
                cel11101110002.AddElement(new Paragraph("Applicant substitued: ", NormalFont));
                cel11101110002.VerticalAlignment = 2;
                PdfPCell cel1110110002 = new PdfPCell();
                cel1110110002.AddElement(new Paragraph("Date registrered", NormalFont));
                cel1110110002.VerticalAlignment = 2;
                tab111001.AddCell(cel1110010);
                tab111001.AddCell(cel11101110002);
                tab111001.AddCell(cel1110110002);
                float[] wd11110011 = new float[] { 3, 63, 33 };
                tab111001.SetWidths(wd11110011);
                PdfPTable tab22 = new PdfPTable(2);
                tab22.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab22.WidthPercentage = 100;
                //outer cel
                PdfPCell cel222 = new PdfPCell();
                cel222.VerticalAlignment = 2;
                // Both cells loop over applicantSubstituted in the same order. The left cell adds
                // cm.ApplicantAddressToString and the right cell cm.DateRegAppToString, so the
                // i-th date belongs to the i-th entry. A null array leaves both cells empty but
                // still bordered.
                if (pt1Object.p2Register.applicantSubstituted != null)
                {
                    for (int i = 0; i < pt1Object.p2Register.applicantSubstituted.Length; i++)
                    {
                        cel222.AddElement(new iTextSharp.text.Phrase(cm.ApplicantAddressToString(pt1Object.p2Register.applicantSubstituted[i]), NormalFont7));
                    }
                }
                PdfPCell cel2222 = new PdfPCell();
                if (pt1Object.p2Register.applicantSubstituted != null)
                {
                    for (int i = 0; i < pt1Object.p2Register.applicantSubstituted.Length; i++)
                    {
                        cel2222.AddElement(new iTextSharp.text.Phrase(cm.DateRegAppToString(pt1Object.p2Register.applicantSubstituted[i]), NormalFont7));
                    }
                }
                cel2222.VerticalAlignment = 2;
                tab22.AddCell(cel222);
                tab22.AddCell(cel2222);
                float[] wd22 = new float[] { 66, 33 };
                tab22.SetWidths(wd22);
                ////////////////SECTION 71SAUTHOR
                PdfPTable tab1110 = new PdfPTable(3);
                tab1110.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab1110.WidthPercentage = 100;
                tab1110.HorizontalAlignment = 2;
                //outer cel
                PdfPCell cel111110 = new PdfPCell();
                cel111110.VerticalAlignment = 2;
                cel111110.AddElement(new Paragraph("71 ", NormalFont));
                PdfPCell cel1111110002 = new PdfPCell();
                cel1111110002.AddElement(new Paragraph("Assignee(s):", NormalFont));
                cel1111110002.VerticalAlignment = 2;
                PdfPCell cel1111101110002 = new PdfPCell();
                cel1111101110002.AddElement(new Paragraph("Date registrered", NormalFont));
                cel1111101110002.VerticalAlignment = 2;
                tab1110.AddCell(cel111110);
                tab1110.AddCell(cel1111110002);
                tab1110.AddCell(cel1111101110002);
                float[] wd111101 = new float[] { 3, 63, 33 };
                tab1110.SetWidths(wd111101);
                PdfPTable tab2 = new PdfPTable(2);
                tab2.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab2.WidthPercentage = 100;
                //outer cel
                PdfPCell cel22 = new PdfPCell();
                cel22.VerticalAlignment = 2;
                // Assignees follow the same pattern as substituted applicants: paired
                // name-and-address and date cells filled in the same order. Both cells stay empty
                // when assignees is null.
                if (pt1Object.p2Register.assignees != null)
                {
                    for (int i = 0; i < pt1Object.p2Register.assignees.Length; i++)
                    {
                        cel22.AddElement(new iTextSharp.text.Phrase(cm.ApplicantAddressToString(pt1Object.p2Register.assignees[i]), NormalFont7));
                    }
                }
                PdfPCell cel222222 = new PdfPCell();
                if (pt1Object.p2Register.assignees != null)
                {
                    for (int i = 0; i < pt1Object.p2Register.assignees.Length; i++)
                    {
                        cel222222.AddElement(new iTextSharp.text.Phrase(cm.DateRegAppToString(pt1Object.p2Register.assignees[i]), NormalFont7));
                    }
                }
                cel222222.VerticalAlignment = 2;
                tab2.AddCell(cel22);
                tab2.AddCell(cel222222);
                float[] wd2 = new float[] { 66, 33 };
                tab2.SetWidths(wd2);
                ///////////////////// SECTION 72
                PdfPTable tab12 = new PdfPTable(2);
                tab12.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab12.WidthPercentage = 100;
                tab12.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel222122 = new PdfPCell();
                cel222122.VerticalAlignment = 1;
                cel222122.AddElement(new Paragraph("72", NormalFont));
                PdfPCell cel222222222 = new PdfPCell();
                cel222222222.VerticalAlignment = 1;
                cel222222222.AddElement(new Paragraph("Full name(s) of inventor(s): ", NormalFont));
                tab12.AddCell(cel222122);
                tab12.AddCell(cel222222222);
                float[] wd12 = new float[] { 3, 97 };
                tab12.SetWidths(wd12);
                PdfPTable tab112 = new PdfPTable(1);
                tab112.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab112.WidthPercentage = 100;
                tab112.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel1122 = new PdfPCell();
                cel1122.VerticalAlignment = 1;

                // Each inventor adds one Phrase from cm.InventorToString, in array order,
                // whichever branch runs. A null inventors array, or a null p2Register, throws into
                // the catch. An empty array leaves the box empty.
                if (pt1Object.p2Register.inventors.Length > 2)
                {
                    for (int i = 0; i < pt1Object.p2Register.inventors.Length; i++)
                    {
                        cel1122.AddElement(new iTextSharp.text.Phrase(cm.InventorToString(pt1Object.p2Register.inventors[i]), NormalFont7));
                    }
                }
                else
                {
                    for (int i = 0; i < pt1Object.p2Register.inventors.Length; i++)
                    {
                        cel1122.AddElement(new iTextSharp.text.Phrase(cm.InventorToString(pt1Object.p2Register.inventors[i]), NormalFont7));
                    }
                }
                tab112.AddCell(cel1122);

                /////////////////////// SECTION 33
                PdfPTable tab113 = new PdfPTable(4);
                tab113.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab113.WidthPercentage = 100;
                tab113.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel31135 = new PdfPCell();
                cel31135.VerticalAlignment = 1;
                cel31135.AddElement(new Paragraph("Priority claimed: ", NormalFont));
                PdfPCell cel311235 = new PdfPCell();
                cel311235.AddElement(new Paragraph("Country", NormalFont));
                cel311235.VerticalAlignment = 1;
                PdfPCell cel3112135 = new PdfPCell();
                cel3112135.AddElement(new Paragraph("Number ", NormalFont));
                cel3112135.VerticalAlignment = 2;
                PdfPCell cel31121135 = new PdfPCell();
                cel31121135.AddElement(new Paragraph("Date ", NormalFont));
                cel31121135.VerticalAlignment = 2;
                tab113.AddCell(cel31135);
                tab113.AddCell(cel311235);
                tab113.AddCell(cel3112135);
                tab113.AddCell(cel31121135);
                float[] wd113 = new float[] { 25, 25, 25, 25 };
                tab113.SetWidths(wd113);
                PdfPTable tabE3 = new PdfPTable(7);
                tabE3.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tabE3.WidthPercentage = 100;
                tabE3.HorizontalAlignment = 0;
                //outer cell
                if (pt1Object.p2Register.priority != null)
                {
                    if (pt1Object.p2Register.priority.Length != 0)
                    {
                        for (int i = 0; i < pt1Object.p2Register.priority.Length; i++)
                        {
                            PdfPCell cel31 = new PdfPCell();
                            cel31.VerticalAlignment = 1;
                            cel31.AddElement(new Paragraph(" ", NormalFont));
                            PdfPCell cel31123 = new PdfPCell();
                            cel31123.AddElement(new Paragraph("33", NormalFont));
                            cel31123.VerticalAlignment = 1;
                            PdfPCell cel311231234 = new PdfPCell();
                            // A restrictions value other than the empty string is shown in place
                            // of priorityCountry. Only an exactly empty string lets the country
                            // through.
                            if (pt1Object.p2Register.priority[i].restrictions != "")
                            {
                                cel311231234.AddElement(new Paragraph(pt1Object.p2Register.priority[i].restrictions, NormalFont));
                            }
                            else
                            {
                                cel311231234.AddElement(new Paragraph(pt1Object.p2Register.priority[i].priorityCountry, NormalFont));
                            }
                            cel311231234.VerticalAlignment = 2;
                            PdfPCell cel3112312341 = new PdfPCell();
                            cel3112312341.AddElement(new Paragraph("31", NormalFont));
                            cel3112312341.VerticalAlignment = 2;
                            PdfPCell cel31123123412 = new PdfPCell();
                            cel31123123412.VerticalAlignment = 1;
                            cel31123123412.AddElement(new Paragraph(pt1Object.p2Register.priority[i].priorityNo, NormalFont));
                            PdfPCell cel3112312341231 = new PdfPCell();
                            cel3112312341231.AddElement(new Paragraph("32", NormalFont));
                            cel3112312341231.VerticalAlignment = 1;
                            PdfPCell cel31123123412312 = new PdfPCell();
                            cel31123123412312.AddElement(new Paragraph(cm.CustomizeDate(pt1Object.p2Register.priority[i].priorityDate), NormalFont));
                            cel31123123412312.VerticalAlignment = 2;
                            tabE3.AddCell(cel31);
                            tabE3.AddCell(cel31123);
                            tabE3.AddCell(cel311231234);
                            tabE3.AddCell(cel3112312341);
                            tabE3.AddCell(cel31123123412);
                            tabE3.AddCell(cel3112312341231);
                            tabE3.AddCell(cel31123123412312);
                            // SetWidths runs once per row with identical shares. Repeating it
                            // changes nothing, and the last call leaves the same layout as the
                            // first.
                            float[] wdE31 = new float[] { 25, 3, 22, 3, 22, 3, 22 };
                            tabE3.SetWidths(wdE31);
                        }
                    }
                    else
                    {
                        // The empty-array case and the null case below build the same row of seven
                        // single-space cells. The table therefore always has at least one complete
                        // row when added.
                        PdfPCell cel31 = new PdfPCell();
                        cel31.VerticalAlignment = 1;
                        cel31.AddElement(new Paragraph(" ", NormalFont));
                        PdfPCell cel311 = new PdfPCell();
                        cel311.AddElement(new Paragraph(" ", NormalFont));
                        cel311.VerticalAlignment = 1;
                        PdfPCell cel3111 = new PdfPCell();
                        cel3111.AddElement(new Paragraph(" ", NormalFont));
                        cel3111.VerticalAlignment = 2;
                        PdfPCell cel31111 = new PdfPCell();
                        cel31111.AddElement(new Paragraph(" ", NormalFont));
                        cel31111.VerticalAlignment = 2;
                        PdfPCell cel311111 = new PdfPCell();
                        cel311111.VerticalAlignment = 1;
                        cel311111.AddElement(new Paragraph(" ", NormalFont));
                        PdfPCell cel3111111 = new PdfPCell();
                        cel3111111.AddElement(new Paragraph(" ", NormalFont));
                        cel3111111.VerticalAlignment = 1;
                        PdfPCell cel31111111 = new PdfPCell();
                        cel31111111.AddElement(new Paragraph(" ", NormalFont));
                        cel31111111.VerticalAlignment = 2;
                        tabE3.AddCell(cel31);
                        tabE3.AddCell(cel311);
                        tabE3.AddCell(cel3111);
                        tabE3.AddCell(cel31111);
                        tabE3.AddCell(cel311111);
                        tabE3.AddCell(cel3111111);
                        tabE3.AddCell(cel31111111);
                        float[] wdE31 = new float[] { 25, 3, 22, 3, 22, 3, 22 };
                        tabE3.SetWidths(wdE31);
                    }
                }
                else
                {
                    PdfPCell cel31 = new PdfPCell();
                    cel31.VerticalAlignment = 1;
                    cel31.AddElement(new Paragraph(" ", NormalFont));
                    PdfPCell cel311 = new PdfPCell();
                    cel311.AddElement(new Paragraph(" ", NormalFont));
                    cel311.VerticalAlignment = 1;
                    PdfPCell cel3111 = new PdfPCell();
                    cel3111.AddElement(new Paragraph(" ", NormalFont));
                    cel3111.VerticalAlignment = 2;
                    PdfPCell cel31111 = new PdfPCell();
                    cel31111.AddElement(new Paragraph(" ", NormalFont));
                    cel31111.VerticalAlignment = 2;
                    PdfPCell cel311111 = new PdfPCell();
                    cel311111.VerticalAlignment = 1;
                    cel311111.AddElement(new Paragraph(" ", NormalFont));
                    PdfPCell cel3111111 = new PdfPCell();
                    cel3111111.AddElement(new Paragraph(" ", NormalFont));
                    cel3111111.VerticalAlignment = 1;
                    PdfPCell cel31111111 = new PdfPCell();
                    cel31111111.AddElement(new Paragraph(" ", NormalFont));
                    cel31111111.VerticalAlignment = 2;
                    tabE3.AddCell(cel31);
                    tabE3.AddCell(cel311);
                    tabE3.AddCell(cel3111);
                    tabE3.AddCell(cel31111);
                    tabE3.AddCell(cel311111);
                    tabE3.AddCell(cel3111111);
                    tabE3.AddCell(cel31111111);
                    float[] wdE31 = new float[] { 25, 3, 22, 3, 22, 3, 22 };
                    tabE3.SetWidths(wdE31);
                }

                // A bordered one-row table holding a single space separates the priority rows from
                // the title section that follows.
                PdfPTable tab13 = new PdfPTable(1);
                tab13.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab13.WidthPercentage = 100;
                tab13.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel32 = new PdfPCell();
                cel32.VerticalAlignment = 1;
                cel32.AddElement(new Paragraph(" ", NormalFont));
                tab13.AddCell(cel32);
                float[] wd13 = new float[] { 100 };
                tab13.SetWidths(wd13);
                ///////////////////////// SECTION 54 AND 73
                PdfPTable tab115 = new PdfPTable(2);
                tab115.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab115.WidthPercentage = 100;
                tab115.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel311535 = new PdfPCell();
                cel311535.VerticalAlignment = 1;
                cel311535.AddElement(new Paragraph("54", NormalFont));
                PdfPCell cel31123135 = new PdfPCell();
                cel31123135.VerticalAlignment = 1;
                cel31123135.AddElement(new Paragraph("Title of invention", NormalFont));
                tab115.AddCell(cel311535);
                tab115.AddCell(cel31123135);
                float[] wd115 = new float[] { 3, 97 };
                tab115.SetWidths(wd115);
                PdfPTable tab116 = new PdfPTable(1);
                tab116.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab116.WidthPercentage = 100;
                tab116.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel3116 = new PdfPCell();
                cel3116.VerticalAlignment = 1;
                cel3116.AddElement(new Paragraph(pt1Object.patentTitle, NormalFont));
                tab116.AddCell(cel3116);
                float[] wd116 = new float[] { 100 };
                tab116.SetWidths(wd116);
                PdfPTable tab11001 = new PdfPTable(1);
                tab11001.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab11001.WidthPercentage = 100;
                tab11001.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel000311001 = new PdfPCell();
                cel000311001.VerticalAlignment = 1;
                cel000311001.AddElement(new Paragraph(" ", NormalFont));
                tab11001.AddCell(cel000311001);
                PdfPTable tab1 = new PdfPTable(1);
                tab1.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab1.WidthPercentage = 100;
                tab1.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel3 = new PdfPCell();
                cel3.VerticalAlignment = 1;
                cel3.AddElement(new Paragraph("Address of applicant(s)/patentee(s):", NormalFont));
                tab1.AddCell(cel3);
                float[] wd1 = new float[] { 100 };
                tab1.SetWidths(wd1);
                PdfPTable tab4 = new PdfPTable(1);
                tab4.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab4.WidthPercentage = 100;
                tab4.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel31125 = new PdfPCell();
                cel31125.VerticalAlignment = 1;
                // Addresses here come from cm.ApplicantNoNameToString, so this section can list
                // addresses without repeating the names printed in the section above. One Phrase
                // per applicant, in array order.
                if (pt1Object.applicant.Length > 2)
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        cel31125.AddElement(new iTextSharp.text.Phrase(cm.ApplicantNoNameToString(pt1Object.applicant[i]), NormalFont7));
                    }
                }
                else
                {
                    for (int i = 0; i < pt1Object.applicant.Length; i++)
                    {
                        cel31125.AddElement(new iTextSharp.text.Phrase(cm.ApplicantNoNameToString(pt1Object.applicant[i]), NormalFont7));
                    }
                }
                tab4.AddCell(cel31125);

                PdfPTable tab3 = new PdfPTable(2);
                tab3.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab3.WidthPercentage = 100;
                tab3.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel317401 = new PdfPCell();
                cel317401.VerticalAlignment = 1;
                cel317401.AddElement(new Paragraph("74", NormalFont));
                PdfPCell cel317402 = new PdfPCell();
                cel317402.VerticalAlignment = 1;
                cel317402.AddElement(new Paragraph("Address for service", NormalFont));
                tab3.AddCell(cel317401);
                tab3.AddCell(cel317402);
                float[] wd3 = new float[] { 3, 97 };
                tab3.SetWidths(wd3);
                PdfPTable tab14 = new PdfPTable(1);
                tab14.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab14.WidthPercentage = 100;
                tab14.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel31141 = new PdfPCell();
                cel31141.VerticalAlignment = 1;
                // The address is followed by a "Reference No." line with uniqueReference. The P2
                // page therefore carries the same reference as the P25 header and the P4 pages.
                cel31141.AddElement(new Paragraph(cm.AddressToString(pt1Object.addressForService), NormalFont));
                cel31141.AddElement(new Paragraph("Reference No. " + pt1Object.uniqueReference, NormalFont));
                tab14.AddCell(cel31141);

                PdfPTable tab5 = new PdfPTable(3);
                tab5.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab5.WidthPercentage = 100;
                tab5.HorizontalAlignment = 0;
                //outer cel
                PdfPCell cel31112 = new PdfPCell();
                cel31112.VerticalAlignment = 1;
                cel31112.AddElement(new Paragraph("61", NormalFont));
                PdfPCell cel311236 = new PdfPCell();
                cel311236.VerticalAlignment = 1;
                cel311236.AddElement(new Paragraph("Patent of addition No.", NormalFont));
                PdfPCell cel31121 = new PdfPCell();
                cel31121.VerticalAlignment = 1;
                cel31121.AddElement(new Paragraph("Date of any change", NormalFont));
                tab5.AddCell(cel31112);
                tab5.AddCell(cel311236);
                tab5.AddCell(cel31121);
                // Header shares {3, 43, 54} line up with {46, 54} in the value table below, since
                // 3 + 43 = 46. The addition number falls under its caption and the date under
                // "Date of any change".
                float[] wd5 = new float[] { 3, 43, 54 };
                tab5.SetWidths(wd5);
                PdfPTable tab6 = new PdfPTable(2);
                tab6.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab6.WidthPercentage = 100;
                //outer cel
                PdfPCell cel31131 = new PdfPCell();
                cel31131.VerticalAlignment = 2;
                // The addition number is printed in 8-point bold only when it is not the empty
                // string. Its date of change appears only in that case and only when
                // ValidDisplayDate accepts dateOfAnyChange. Otherwise a single-space paragraph
                // holds the place, so the row height stays constant.
                if (pt1Object.p2Register.additionToPatentNo != "")
                    cel31131.AddElement(new Paragraph(pt1Object.p2Register.additionToPatentNo, BoldFontH));
                else
                    cel31131.AddElement(new Paragraph(" ", NormalFont));
                PdfPCell cel311211 = new PdfPCell();
                if (pt1Object.p2Register.additionToPatentNo != "")
                {
                    if (ValidDisplayDate(pt1Object.p2Register.dateOfAnyChange))
                    {
                        cel311211.AddElement(new Paragraph(cm.CustomizeDate(pt1Object.p2Register.dateOfAnyChange), NormalFont));
                    }
                    else
                    {
                        cel311211.AddElement(new Paragraph(" ", NormalFont));
                    }
                }
                else
                {
                    cel311211.AddElement(new Paragraph(" ", NormalFont));
                }
                cel311211.VerticalAlignment = 2;
                tab6.AddCell(cel31131);
                tab6.AddCell(cel311211);
                float[] wd6 = new float[] { 46, 54 };
                tab6.SetWidths(wd6);
                // A fixed caption row for the fresh-application entry. It reuses the {46, 54}
                // shares so its captions line up with the value row below and with the addition
                // rows above.
                PdfPTable tab7 = new PdfPTable(2);
                tab7.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab7.WidthPercentage = 100;
                //outer cel
                PdfPCell cel3113111 = new PdfPCell();
                cel3113111.VerticalAlignment = 2;
                cel3113111.AddElement(new Paragraph("Fresh application based on.", NormalFont));
                PdfPCell cel31121111 = new PdfPCell();
                cel31121111.AddElement(new Paragraph("Date of any change ", NormalFont));
                cel31121111.VerticalAlignment = 2;
                tab7.AddCell(cel3113111);
                tab7.AddCell(cel31121111);
                float[] wd7 = new float[] { 46, 54 };
                tab7.SetWidths(wd7);
                PdfPTable tab8 = new PdfPTable(2);
                tab8.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tab8.WidthPercentage = 100;
                //outer cel
                PdfPCell cel3113113 = new PdfPCell();
                cel3113113.VerticalAlignment = 2;
                // The fresh-application row uses the same rule with freshApplicationBasedOn. It
                // reads the same dateOfAnyChange field as the addition row, so when both values
                // are present both rows show the same date.
                if (pt1Object.p2Register.freshApplicationBasedOn != "")
                    cel3113113.AddElement(new Paragraph(pt1Object.p2Register.freshApplicationBasedOn, BoldFontH));
                else
                    cel3113113.AddElement(new Paragraph(" ", NormalFont));
                PdfPCell cel31121113 = new PdfPCell();
                cel31121113.VerticalAlignment = 2;
                if (pt1Object.p2Register.freshApplicationBasedOn != "")
                {
                    if (ValidDisplayDate(pt1Object.p2Register.dateOfAnyChange))
                    {
                        cel31121113.AddElement(new Paragraph(cm.CustomizeDate(pt1Object.p2Register.dateOfAnyChange), NormalFont));
                    }
                    else
                    {
                        cel31121113.AddElement(new Paragraph(" ", NormalFont));
                    }
                }
                else
                {
                    cel31121113.AddElement(new Paragraph(" ", NormalFont));
                }

                tab8.AddCell(cel3113113);
                tab8.AddCell(cel31121113);
                float[] wd8 = new float[] { 46, 54 };
                tab8.SetWidths(wd8);
                // The P2 tables are added here in page order, top to bottom. The title row built
                // first appears only through its wrapper table. Moving an Add call here moves that
                // section on the page, regardless of where its table was built.
                doc.Add(tab17011100000);
                doc.Add(tab1701110000);
                doc.Add(tab17011000);
                doc.Add(tab170111000);
                doc.Add(tab17000000000);
                doc.Add(tab101100000);
                doc.Add(tab1011010000);
                doc.Add(tabSec1_1);
                doc.Add(tabSec2_1);
                doc.Add(tab111001);
                doc.Add(tab22);
                doc.Add(tab1110);
                doc.Add(tab2);
                doc.Add(tab12);
                doc.Add(tab112);
                doc.Add(tab113);
                doc.Add(tabE3);
                doc.Add(tab13);
                doc.Add(tab115);
                doc.Add(tab116);
                doc.Add(tab11001);
                doc.Add(tab1);
                doc.Add(tab4);
                doc.Add(tab3);
                doc.Add(tab14);
                doc.Add(tab5);
                doc.Add(tab6);
                doc.Add(tab7);
                doc.Add(tab8);
                ////////////////////////////////////////////////////////////
                ////DRAWING PAGE FOR REQUEST TO REGISTRAR
                ////////////////////////////////////////////////////////////
                if (pt1Object.p4RequestToRegistrarLodged == true && pt1Object.p4RequestToRegistrar != null)
                {
                    if (pt1Object.p4RequestToRegistrar.transactionDetails != null)
                    {
                        for (int j = 0; j < pt1Object.p4RequestToRegistrar.transactionDetails.Length; j++)
                        {
                            doc.NewPage();
                            PdfPTable tabP41 = new PdfPTable(1);
                            tabP41.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            tabP41.WidthPercentage = 100;
                            tabP41.HorizontalAlignment = 1;
                            //outer cel
                            PdfPCell celP41 = new PdfPCell();
                            celP41.VerticalAlignment = 1;
                            // Every P4 page opens with the same right-aligned form label and
                            // centred heading lines in a borderless cell. This heading is repeated
                            // for each transaction.
                            Paragraph pars1hP41 = new Paragraph("P4", NormalFont);
                            pars1hP41.Alignment = Element.ALIGN_RIGHT;
                            celP41.AddElement(pars1hP41);
                            Paragraph pars2hP41 = new Paragraph("REPUBLIC OF SOUTH AFRICA", NormalFont);
                            pars2hP41.Alignment = Element.ALIGN_CENTER;
                            celP41.AddElement(pars2hP41);
                            Paragraph pars3hP41 = new Paragraph("PATENTS ACT, 1978", NormalFont);
                            pars3hP41.Alignment = Element.ALIGN_CENTER;
                            celP41.AddElement(pars3hP41);
                            Paragraph pars4hP41 = new Paragraph("APPLICATION OR REQUEST TO THE REGISTRAR", NormalBoldFont);
                            pars4hP41.Alignment = Element.ALIGN_CENTER;
                            celP41.AddElement(pars4hP41);
                            Paragraph pars5hP41 = new Paragraph("(REGULATION 39)", NormalBoldFont);
                            pars5hP41.Alignment = Element.ALIGN_CENTER;
                            celP41.AddElement(pars5hP41);
                            celP41.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            celP41.HorizontalAlignment = 1;
                            tabP41.AddCell(celP41);
                            doc.Add(tabP41);
                            doc.Add(new Paragraph(" "));
                            PdfPTable tabP4A = new PdfPTable(3);
                            tabP4A.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            tabP4A.WidthPercentage = 90;
                            tabP4A.HorizontalAlignment = 0;
                            //outer cel
                            PdfPCell celP4A1 = new PdfPCell();
                            celP4A1.VerticalAlignment = 0;
                            celP4A1.AddElement(new Paragraph("OFFICIAL APPLICATION NO.", NormalFont));
                            PdfPCell celP4A2 = new PdfPCell();
                            celP4A2.VerticalAlignment = 0;
                            celP4A2.AddElement(new Paragraph(" ", NormalFont));
                            celP4A2.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            PdfPCell celP4A3 = new PdfPCell();
                            celP4A3.VerticalAlignment = 0;
                            celP4A3.AddElement(new Paragraph("AGENT REFERENCE", NormalFont));
                            tabP4A.AddCell(celP4A1);
                            tabP4A.AddCell(celP4A2);
                            tabP4A.AddCell(celP4A3);
                            // Shares {30, 30, 30} here sit over {5, 5, 20, 30, 30} in the next
                            // table. Since 5 + 5 + 20 = 30, the number labels and NONE fall under
                            // OFFICIAL APPLICATION NO. Both tables are 90 percent wide and
                            // left-aligned, so their edges match.
                            float[] wdP4A = new float[] { 30, 30, 30 };
                            tabP4A.SetWidths(wdP4A);
                            doc.Add(tabP4A);

                            PdfPTable tabP4B = new PdfPTable(5);
                            tabP4B.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            tabP4B.WidthPercentage = 90;
                            tabP4B.HorizontalAlignment = 0;
                            //outer cel
                            PdfPCell celP4B1 = new PdfPCell();
                            celP4B1.VerticalAlignment = 0;
                            celP4B1.AddElement(new Paragraph(" 21", NormalFont));
                            PdfPCell celP4B2 = new PdfPCell();
                            celP4B2.VerticalAlignment = 0;
                            celP4B2.AddElement(new Paragraph(" 01", NormalFont));
                            PdfPCell celP4B3 = new PdfPCell();
                            celP4B3.VerticalAlignment = 0;
                            celP4B3.AddElement(new Paragraph("NONE", BigBarcode));
                            PdfPCell celP4B4 = new PdfPCell();
                            celP4B4.VerticalAlignment = 0;
                            celP4B4.AddElement(new Paragraph(" ", NormalFont));
                            celP4B4.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            PdfPCell celP4B5 = new PdfPCell();
                            celP4B5.VerticalAlignment = 0;
                            // The agent reference box shows uniqueReference, the same value
                            // printed on the P25 and P2 pages.
                            celP4B5.AddElement(new Paragraph(pt1Object.uniqueReference, NormalFont));
                            tabP4B.AddCell(celP4B1);
                            tabP4B.AddCell(celP4B2);
                            tabP4B.AddCell(celP4B3);
                            tabP4B.AddCell(celP4B4);
                            tabP4B.AddCell(celP4B5);
                            float[] wdP4B = new float[] { 5, 5, 20, 30, 30 };
                            tabP4B.SetWidths(wdP4B);
                            doc.Add(tabP4B);
                            doc.Add(new Paragraph(" "));
                            PdfPTable tabP4C = new PdfPTable(1);
                            tabP4C.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            // At 35 percent width and left-aligned, the IN THE NAME OF caption box
                            // is much narrower than the name table below it.
                            tabP4C.WidthPercentage = 35;
                            tabP4C.HorizontalAlignment = 0;
                            //outer cel
                            PdfPCell celP4C1 = new PdfPCell();
                            celP4C1.VerticalAlignment = 0;
                            celP4C1.AddElement(new Paragraph("IN THE NAME OF:", NormalFont));
                            tabP4C.AddCell(celP4C1);
                            doc.Add(tabP4C);
                            PdfPTable tabP4D = new PdfPTable(2);
                            tabP4D.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            tabP4D.WidthPercentage = 90;
                            tabP4D.HorizontalAlignment = 0;
                            //outer cel
                            PdfPCell celP4D1 = new PdfPCell();
                            // VerticalAlignment 5 is Element.ALIGN_MIDDLE. It centres the "71"
                            // label against the applicant list beside it, which grows with the
                            // number of applicants.
                            celP4D1.VerticalAlignment = 5;
                            celP4D1.AddElement(new Paragraph("71", NormalFont));
                            PdfPCell celP4D2 = new PdfPCell();
                            celP4D2.VerticalAlignment = 0;
                            // Applicant names are listed as on the P2 page, one Phrase each from
                            // cm.ApplicantNameToString, in array order, in NormalFont. A null
                            // applicant array throws into the catch.
                            for (int i = 0; i < pt1Object.applicant.Length; i++)
                            {
                                celP4D2.AddElement(new iTextSharp.text.Phrase(cm.ApplicantNameToString(pt1Object.applicant[i]), NormalFont));
                            }
                            tabP4D.AddCell(celP4D1);
                            tabP4D.AddCell(celP4D2);
                            float[] wdP4D = new float[] { 4, 86 };
                            tabP4D.SetWidths(wdP4D);
                            doc.Add(tabP4D);
                            doc.Add(new Paragraph(" "));
                            doc.Add(new Paragraph(" ", TinyFont));
                            PdfPTable tabP4E = new PdfPTable(1);
                            tabP4E.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            tabP4E.WidthPercentage = 90;
                            tabP4E.HorizontalAlignment = 0;
                            //outer cel
                            PdfPCell celP4E1 = new PdfPCell();
                            celP4E1.VerticalAlignment = 0;
                            // section and regulation are inserted into the sentence as given, with
                            // no formatting. For a section value of 10 and a regulation value of
                            // 20, the text reads "...following section(s) 10 of the Act and/or
                            // regulation(s) 20 of the Patent Regulations...". The transaction's
                            // transDescription follows as its own paragraph, set off by blank
                            // lines.
                            celP4E1.AddElement(new Paragraph("In terms of the following section(s) " + pt1Object.p4RequestToRegistrar.transactionDetails[j].section + " of the Act and/or regulation(s) " + pt1Object.p4RequestToRegistrar.transactionDetails[j].regulation + " of the Patent Regulations, the applicant hereby request the following:", NormalFont));
                            celP4E1.AddElement(new Paragraph(" ", NormalFont));
                            celP4E1.AddElement(new Paragraph(pt1Object.p4RequestToRegistrar.transactionDetails[j].transDescription, NormalFont));
                            celP4E1.AddElement(new Paragraph(" ", NormalFont));
                            tabP4E.AddCell(celP4E1);
                            doc.Add(tabP4E);
                            doc.Add(new Paragraph(" ", NormalFont));
                            PdfPTable tabP4F = new PdfPTable(1);
                            tabP4F.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            tabP4F.WidthPercentage = 90;
                            tabP4F.HorizontalAlignment = 0;
                            //outer cel
                            PdfPCell celP4F1 = new PdfPCell();
                            celP4F1.VerticalAlignment = 0;
                            celP4F1.AddElement(new Paragraph("Documents, if any, lodged in support of the request:", NormalFont));
                            tabP4F.AddCell(celP4F1);
                            doc.Add(tabP4F);
                            // This transaction's attachments are listed as numbered rows starting
                            // at 1, in array order, each showing its fileDescription. A null or
                            // empty array prints a single " N/A " row instead, so the caption
                            // above is never left without an entry.
                            if (pt1Object.p4RequestToRegistrar.transactionDetails[j].recAttachments != null)
                            {
                                if (pt1Object.p4RequestToRegistrar.transactionDetails[j].recAttachments.Length > 0)
                                {
                                    for (int i = 0; i < pt1Object.p4RequestToRegistrar.transactionDetails[j].recAttachments.Length; i++)
                                    {
                                        PdfPTable tabP4K = new PdfPTable(2);
                                        tabP4K.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                                        tabP4K.WidthPercentage = 90;
                                        tabP4K.HorizontalAlignment = 0;
                                        //outer cel
                                        PdfPCell celP4K1 = new PdfPCell();
                                        celP4K1.VerticalAlignment = 0;
                                        celP4K1.AddElement(new Paragraph((i + 1).ToString() + ".", NormalFont));
                                        PdfPCell celP4K2 = new PdfPCell();
                                        celP4K2.VerticalAlignment = 0;
                                        celP4K2.AddElement(new Paragraph(pt1Object.p4RequestToRegistrar.transactionDetails[j].recAttachments[i].fileDescription, NormalFont));
                                        tabP4K.AddCell(celP4K1);
                                        tabP4K.AddCell(celP4K2);
                                        float[] wdP4K = new float[] { 5, 85 };
                                        tabP4K.SetWidths(wdP4K);
                                        doc.Add(tabP4K);
                                    }
                                }
                                else
                                {
                                    PdfPTable tabP4kalso = new PdfPTable(1);
                                    tabP4kalso.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                                    tabP4kalso.WidthPercentage = 90;
                                    tabP4kalso.HorizontalAlignment = 0;
                                    //outer cel
                                    PdfPCell celP4Kalso = new PdfPCell();
                                    celP4Kalso.VerticalAlignment = 0;
                                    celP4Kalso.AddElement(new Paragraph(" N/A ", NormalFont));
                                    tabP4kalso.AddCell(celP4Kalso);
                                    doc.Add(tabP4kalso);
                                }
                            }
                            else
                            {
                                PdfPTable tabP4k = new PdfPTable(1);
                                tabP4k.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                                tabP4k.WidthPercentage = 90;
                                tabP4k.HorizontalAlignment = 0;
                                //outer cel
                                PdfPCell celP4k = new PdfPCell();
                                celP4k.VerticalAlignment = 0;
                                celP4k.AddElement(new Paragraph(" N/A ", NormalFont));
                                tabP4k.AddCell(celP4k);
                                doc.Add(tabP4k);
                            }
                            PdfPTable tabP4G = new PdfPTable(1);
                            tabP4G.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            // The ADDRESS FOR SERVICE caption sits in a borderless cell of a 70
                            // percent table. Its single share of 70 only fills the one column.
                            tabP4G.WidthPercentage = 70;
                            tabP4G.HorizontalAlignment = 0;
                            //outer cel
                            PdfPCell celP4G1 = new PdfPCell();
                            celP4G1.VerticalAlignment = 0;
                            celP4G1.AddElement(new Paragraph("ADDRESS FOR SERVICE", NormalFont));
                            celP4G1.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            tabP4G.AddCell(celP4G1);
                            float[] wdP4G = new float[] { 70 };
                            tabP4G.SetWidths(wdP4G);
                            doc.Add(tabP4G);

                            // Four columns {5, 50, 10, 25}, which total 90, so each is a fraction
                            // of 90. The address gets 50/90 of the table and the signing block
                            // 25/90. The borderless 10-share cell is a gap between them.
                            PdfPTable tabP4H = new PdfPTable(4);
                            tabP4H.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            tabP4H.WidthPercentage = 90;
                            tabP4H.HorizontalAlignment = 0;
                            //outer cel
                            PdfPCell celP4H1 = new PdfPCell();
                            celP4H1.VerticalAlignment = 5;
                            celP4H1.AddElement(new Phrase(" 74", NormalFont));
                            PdfPCell celP4H2 = new PdfPCell();
                            celP4H2.VerticalAlignment = 0;
                            celP4H2.AddElement(new Phrase(cm.AddressToString(pt1Object.addressForService), NormalFont));
                            PdfPCell celP4H3 = new PdfPCell();
                            celP4H3.VerticalAlignment = 0;
                            celP4H3.AddElement(new Paragraph(" ", NormalFont));
                            celP4H3.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            PdfPCell celP4H4 = new PdfPCell();
                            celP4H4.VerticalAlignment = 5;
                            celP4H4.HorizontalAlignment = 1;
                            celP4H4.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            // The signing block is dated at generation time. The current local day
                            // number is placed before the text cm.CustomizeToFullDate returns for
                            // DateTime.Now.ToString(), which formats with the current culture.
                            // Output therefore depends on the machine's clock and culture
                            // settings.
                            int tDay = DateTime.Now.Day;
                            Paragraph parPP = new Paragraph(tDay.ToString() + " " + cm.CustomizeToFullDate(System.DateTime.Now.ToString()), NormalFont);
                            parPP.Alignment = Element.ALIGN_CENTER;
                            celP4H4.AddElement(parPP);
                            celP4H4.AddElement(new Paragraph(" ", NormalFont));
                            Paragraph parPP1 = new Paragraph(" ", NormalFont7);
                            parPP1.Alignment = Element.ALIGN_CENTER;
                            celP4H4.AddElement(parPP1);

                            Paragraph parPP2 = new Paragraph("__________________________", NormalFont);
                            parPP2.Alignment = Element.ALIGN_CENTER;
                            celP4H4.AddElement(parPP2);

                            Paragraph parPP3 = new Paragraph("Signature of Applicant", NormalFont);
                            parPP3.Alignment = Element.ALIGN_CENTER;
                            celP4H4.AddElement(parPP3);
                            tabP4H.AddCell(celP4H1);
                            tabP4H.AddCell(celP4H2);
                            tabP4H.AddCell(celP4H3);
                            tabP4H.AddCell(celP4H4);
                            float[] wdP4H = new float[] { 5, 50, 10, 25 };
                            tabP4H.SetWidths(wdP4H);
                            doc.Add(tabP4H);
                            doc.Add(new Paragraph(" ", NormalFont));
                            // The long run of underscores in 15-point bold acts as a horizontal
                            // rule above the official-use section. The number of characters, not a
                            // drawn line, sets how far it reaches.
                            Paragraph parX = new Paragraph("__________________________________________________________", BigBarcode);
                            parX.Alignment = Element.ALIGN_LEFT;
                            doc.Add(parX);
                            Paragraph parOfficialUse = new Paragraph("FOR OFFICIAL USE ONLY", NormalFont);
                            parOfficialUse.Alignment = Element.ALIGN_CENTER;
                            doc.Add(parOfficialUse);
                            // Shares {60, 5, 25}, a total of 90, put the allowed/refused text on
                            // the left, a narrow borderless gap, and the date stamp and Registrar
                            // of Patents signature box on the right. The left and gap cells are
                            // borderless; only the stamp box is framed.
                            PdfPTable tabP4Z = new PdfPTable(3);
                            tabP4Z.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            tabP4Z.WidthPercentage = 90;
                            tabP4Z.HorizontalAlignment = 0;
                            //outer cel
                            PdfPCell celP4Z1 = new PdfPCell();
                            celP4Z1.VerticalAlignment = 0;
                            celP4Z1.AddElement(new Phrase("The above application or request is hereby allowed/refused.", NormalFont));
                            celP4Z1.AddElement(new Paragraph(" ", NormalFont));
                            celP4Z1.AddElement(new Phrase("Reasons for refusal of conditions of allowance, if any:", NormalFont));
                            celP4Z1.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            PdfPCell celP4Z2 = new PdfPCell();
                            celP4Z2.VerticalAlignment = 0;
                            celP4Z2.AddElement(new Paragraph(" ", NormalFont));
                            celP4Z2.Border = iTextSharp.text.Rectangle.NO_BORDER;
                            PdfPCell celP4Z3 = new PdfPCell();
                            celP4Z3.VerticalAlignment = 0;
                            Paragraph parPPP1 = new Paragraph("OFFICIAL DATE STAMP", NormalFont);
                            parPPP1.Alignment = Element.ALIGN_CENTER;
                            celP4Z3.AddElement(parPPP1);
                            celP4Z3.AddElement(new Paragraph(" ", NormalFont));
                            celP4Z3.AddElement(new Paragraph(" ", NormalFont));
                            Paragraph parPPP2 = new Paragraph("________________________", NormalFont);
                            parPPP2.Alignment = Element.ALIGN_CENTER;
                            celP4Z3.AddElement(parPPP2);
                            Paragraph parPPP3 = new Paragraph("REGISTRAR OF PATENTS", NormalFont);
                            parPPP3.Alignment = Element.ALIGN_CENTER;
                            celP4Z3.AddElement(parPPP3);
                            tabP4Z.AddCell(celP4Z1);
                            tabP4Z.AddCell(celP4Z2);
                            tabP4Z.AddCell(celP4Z3);
                            float[] wdPZ = new float[] { 60, 5, 25 };
                            tabP4Z.SetWidths(wdPZ);
                            doc.Add(tabP4Z);
                            doc.Add(new Paragraph(" ", NormalFont));
                        }
                    }
                }
                ////////////////////////////////////////////////////////////
                ////DRAWING PAGE FOR PUBLICATION
                ////////////////////////////////////////////////////////////
                if (pt1Object.p8PublicationLodged == true && pt1Object.p8Publication != null)
                {
                    doc.NewPage();
                    PdfPTable tableP8 = new PdfPTable(1);
                    tableP8.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tableP8.WidthPercentage = 100;
                    tableP8.HorizontalAlignment = 1;
                    //outer cel
                    PdfPCell celP8 = new PdfPCell();
                    celP8.VerticalAlignment = 1;
                    Paragraph pars1hP8 = new Paragraph("P8", NormalFont);
                    pars1hP8.Alignment = Element.ALIGN_RIGHT;
                    celP8.AddElement(pars1hP8);
                    Paragraph pars2hP8 = new Paragraph("REPUBLIC OF SOUTH AFRICA", NormalFont);
                    pars2hP8.Alignment = Element.ALIGN_CENTER;
                    celP8.AddElement(pars2hP8);
                    Paragraph pars3hP8 = new Paragraph("PATENTS ACT, 1978", NormalFont);
                    pars3hP8.Alignment = Element.ALIGN_CENTER;
                    celP8.AddElement(pars3hP8);
                    Paragraph pars4hP8 = new Paragraph("PUBLICATION PARTICULARS AND ABSTRACT", NormalBoldFont);
                    pars4hP8.Alignment = Element.ALIGN_CENTER;
                    celP8.AddElement(pars4hP8);
                    Paragraph pars5hP8 = new Paragraph("[Section 32(3)(a) – Regulation 2291)(g) AND 31]", NormalBoldFont);
                    pars5hP8.Alignment = Element.ALIGN_CENTER;
                    celP8.AddElement(pars5hP8);
                    celP8.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    celP8.HorizontalAlignment = 1;
                    tableP8.AddCell(celP8);
                    /////
                    PdfPTable tabP81 = new PdfPTable(3);
                    tabP81.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tabP81.WidthPercentage = 100;
                    tabP81.HorizontalAlignment = 1;
                    //outer cel
                    PdfPCell celP811 = new PdfPCell();
                    celP811.VerticalAlignment = 1;
                    celP811.HorizontalAlignment = 1;
                    Paragraph pars1P811 = new Paragraph("OFFICIAL APPLICATION NO.", NormalFont7);
                    pars1P811.Alignment = Element.ALIGN_CENTER;
                    celP811.AddElement(pars1P811);
                    celP811.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell celP812 = new PdfPCell();
                    Paragraph pars1P812 = new Paragraph("LODGING DATE", NormalFont7);
                    pars1P812.Alignment = Element.ALIGN_CENTER;
                    celP812.AddElement(pars1P812);
                    celP812.HorizontalAlignment = 1;
                    celP812.VerticalAlignment = 1;
                    celP812.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell celP813 = new PdfPCell();
                    Paragraph pars1P813 = new Paragraph("ACCEPTANCE DATE", NormalFont7);
                    pars1P813.Alignment = Element.ALIGN_CENTER;
                    celP813.AddElement(pars1P813);
                    celP813.VerticalAlignment = 1;
                    celP813.HorizontalAlignment = 1;
                    celP813.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tabP81.AddCell(celP811);
                    tabP81.AddCell(celP812);
                    tabP81.AddCell(celP813);
                    float[] wdP81PACK = new float[] { 33, 33, 33 };
                    tabP81.SetWidths(wdP81PACK);
                    //
                    PdfPTable tabP812 = new PdfPTable(9);
                    tabP812.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tabP812.WidthPercentage = 100;
                    tabP812.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell celP8121 = new PdfPCell();
                    celP8121.VerticalAlignment = 1;
                    celP8121.AddElement(new Paragraph("21", NormalFont));
                    PdfPCell celP8122 = new PdfPCell();
                    celP8122.AddElement(new Paragraph("01", NormalFont));
                    celP8122.VerticalAlignment = 1;
                    PdfPCell celP8123 = new PdfPCell();
                    celP8123.AddElement(new Paragraph("NONE", BigBarcode));
                    celP8123.VerticalAlignment = 1;
                    PdfPCell celP8124 = new PdfPCell();
                    celP8124.AddElement(new Paragraph(" ", NormalFont));
                    celP8124.VerticalAlignment = 1;
                    celP8124.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell celP8125 = new PdfPCell();
                    celP8125.AddElement(new Paragraph("22", NormalFont));
                    celP8125.VerticalAlignment = 1;
                    PdfPCell celP8126 = new PdfPCell();
                    celP8126.AddElement(new Paragraph(" ", NormalFont));
                    celP8126.HorizontalAlignment = 1;
                    celP8126.VerticalAlignment = 1;
                    PdfPCell celP8127 = new PdfPCell();
                    celP8127.AddElement(new Paragraph(" ", NormalFont));
                    celP8127.VerticalAlignment = 1;
                    celP8127.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell celP8128 = new PdfPCell();
                    celP8128.AddElement(new Paragraph("47", NormalFont));
                    celP8128.VerticalAlignment = 2;
                    PdfPCell celP8129 = new PdfPCell();
                    celP8129.AddElement(new Paragraph(" ", NormalFont));
                    celP8129.VerticalAlignment = 2;
                    tabP812.AddCell(celP8121);
                    tabP812.AddCell(celP8122);
                    tabP812.AddCell(celP8123);
                    tabP812.AddCell(celP8124);
                    tabP812.AddCell(celP8125);
                    tabP812.AddCell(celP8126);
                    tabP812.AddCell(celP8127);
                    tabP812.AddCell(celP8128);
                    tabP812.AddCell(celP8129);
                    float[] wdPcell98 = new float[] { 3, 3, 27, 3, 3, 27, 3, 3, 27 };
                    tabP812.SetWidths(wdPcell98);
                    //
                    PdfPTable tabPAccording = new PdfPTable(3);
                    tabPAccording.WidthPercentage = 100;
                    tabPAccording.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell celPAccordingpack1123 = new PdfPCell();
                    celPAccordingpack1123.VerticalAlignment = 0;
                    Paragraph pars1PPAccording1123 = new Paragraph("INTERNATIONAL CLASSIFICATION", NormalFont7);
                    pars1PPAccording1123.Alignment = Element.ALIGN_CENTER;
                    celPAccordingpack1123.AddElement(pars1PPAccording1123);
                    celPAccordingpack1123.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell celPPAccordingpack99 = new PdfPCell();
                    celPPAccordingpack99.VerticalAlignment = 0;
                    celPPAccordingpack99.AddElement(new Paragraph(" ", NormalFont7));
                    celPPAccordingpack99.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell celPAccordingpack123 = new PdfPCell();
                    celPAccordingpack123.VerticalAlignment = 0;
                    Paragraph pars1PPAccording123 = new Paragraph("NOT FOR PUBLICATION", NormalFont7);
                    pars1PPAccording123.Alignment = Element.ALIGN_CENTER;
                    celPAccordingpack123.AddElement(pars1PPAccording123);
                    celPAccordingpack123.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tabPAccording.AddCell(celPAccordingpack1123);
                    tabPAccording.AddCell(celPPAccordingpack99);
                    tabPAccording.AddCell(celPAccordingpack123);
                    float[] wdPAccordingPack2 = new float[] { 45, 10, 45 };
                    tabPAccording.SetWidths(wdPAccordingPack2);
                    //
                    PdfPTable tabPAn = new PdfPTable(4);
                    tabPAn.WidthPercentage = 100;
                    tabPAn.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell celPPAn0211 = new PdfPCell();
                    celPPAn0211.VerticalAlignment = 0;
                    celPPAn0211.AddElement(new Paragraph("51", NormalFont7));
                    PdfPCell celPPAn0212 = new PdfPCell();
                    celPPAn0212.VerticalAlignment = 0;
                    celPPAn0212.HorizontalAlignment = 1;
                    // The classification text is the same cm.FormatPTOIPC result shown on the P2
                    // page, here in 7-point type.
                    Paragraph pars1PPAn021 = new Paragraph(cm.FormatPTOIPC(pt1Object.p2Register.internationalClassificationNumber), NormalFont7);
                    pars1PPAn021.Alignment = Element.ALIGN_CENTER;
                    celPPAn0212.AddElement(pars1PPAn021);
                    PdfPCell celPPAn0213 = new PdfPCell();
                    celPPAn0213.VerticalAlignment = 0;
                    celPPAn0213.AddElement(new Paragraph(" ", BigBarcode));
                    celPPAn0213.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell celPPAn0214 = new PdfPCell();
                    celPPAn0214.VerticalAlignment = 0;
                    celPPAn0214.AddElement(new Paragraph("CLASSIFIED BY: WIPO", NormalFont7));
                    tabPAn.AddCell(celPPAn0211);
                    tabPAn.AddCell(celPPAn0212);
                    tabPAn.AddCell(celPPAn0213);
                    tabPAn.AddCell(celPPAn0214);
                    float[] wdPPAn = new float[] { 3, 42, 10, 45 };
                    tabPAn.SetWidths(wdPPAn);
                    //
                    PdfPTable tabPs11 = new PdfPTable(1);
                    tabPs11.WidthPercentage = 100;
                    tabPs11.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell celPPs1x1 = new PdfPCell();
                    celPPs1x1.VerticalAlignment = 0;
                    Paragraph par11s1x1 = new Paragraph("FULL NAME(S) OF APPLICANT(S)", NormalFont7);
                    par11s1x1.Alignment = Element.ALIGN_CENTER;
                    celPPs1x1.AddElement(par11s1x1);
                    celPPs1x1.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tabPs11.AddCell(celPPs1x1);
                    float[] wdScell = new float[] { 100 };
                    tabPs11.SetWidths(wdScell);
                    PdfPTable tabAplicantP8 = new PdfPTable(2);
                    tabAplicantP8.WidthPercentage = 100;
                    tabAplicantP8.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell celPPAp1s1x1 = new PdfPCell();
                    celPPAp1s1x1.VerticalAlignment = 1;
                    celPPAp1s1x1.AddElement(new Paragraph("71", NormalFont7));
                    PdfPCell celPPAp2s1x1 = new PdfPCell();
                    celPPAp2s1x1.VerticalAlignment = 0;
                    celPPAp2s1x1.HorizontalAlignment = 1;
                    // More than five applicants switch to cm.ApplicantAddressToStringCompressed;
                    // five or fewer use cm.ApplicantAddressToString, as on the P25 page. Example:
                    // six applicants give six compressed entries, and five give five full ones.
                    if (pt1Object.applicant.Length > 5)
                    {
                        for (int i = 0; i < pt1Object.applicant.Length; i++)
                        {
                            celPPAp2s1x1.AddElement(new iTextSharp.text.Phrase(cm.ApplicantAddressToStringCompressed(pt1Object.applicant[i]), NormalFont7));
                        }
                    }
                    else
                    {
                        for (int i = 0; i < pt1Object.applicant.Length; i++)
                        {
                            celPPAp2s1x1.AddElement(new iTextSharp.text.Phrase(cm.ApplicantAddressToString(pt1Object.applicant[i]), NormalFont7));
                        }
                    }
                    tabAplicantP8.AddCell(celPPAp1s1x1);
                    tabAplicantP8.AddCell(celPPAp2s1x1);
                    float[] wdScell1 = new float[] { 3, 97 };
                    tabAplicantP8.SetWidths(wdScell1);
                    //
                    PdfPTable tabInventorsP8 = new PdfPTable(1);
                    tabInventorsP8.WidthPercentage = 100;
                    tabInventorsP8.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell celPPAp1s1s1x1 = new PdfPCell();
                    celPPAp1s1s1x1.VerticalAlignment = 0;
                    Paragraph pars1PPAp1s = new Paragraph("FULL NAME(S) OF INVENTORS(S)", NormalFont7);
                    pars1PPAp1s.Alignment = Element.ALIGN_CENTER;
                    celPPAp1s1s1x1.AddElement(pars1PPAp1s);
                    celPPAp1s1s1x1.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tabInventorsP8.AddCell(celPPAp1s1s1x1);
                    float[] wdScell1s1 = new float[] { 100 };
                    tabInventorsP8.SetWidths(wdScell1s1);
                    PdfPTable tabApl = new PdfPTable(2);
                    tabApl.WidthPercentage = 100;
                    tabApl.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell celPPAp2 = new PdfPCell();
                    celPPAp2.VerticalAlignment = 1;
                    celPPAp2.AddElement(new Paragraph("72", NormalFont7));
                    PdfPCell celPPAp3 = new PdfPCell();
                    celPPAp3.VerticalAlignment = 0;
                    celPPAp3.HorizontalAlignment = 1;
                    // Inventors are numbered from 1 in array order, so the third inventor appears
                    // as "3. " followed by the text from cm.InventorToString. A null inventors
                    // array throws into the catch.
                    for (int i = 0; i < pt1Object.p2Register.inventors.Length; i++)
                    {
                        celPPAp3.AddElement(new iTextSharp.text.Phrase((i + 1).ToString() + ". " + cm.InventorToString(pt1Object.p2Register.inventors[i]), NormalFont7));
                    }
                    tabApl.AddCell(celPPAp2);
                    tabApl.AddCell(celPPAp3);
                    float[] wdScell22 = new float[] { 3, 97 };
                    tabApl.SetWidths(wdScell22);
                    PdfPTable tabPriorityP8 = new PdfPTable(1);
                    tabPriorityP8.WidthPercentage = 100;
                    tabPriorityP8.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell celPPAp1s3x1 = new PdfPCell();
                    celPPAp1s3x1.VerticalAlignment = 0;
                    Paragraph pars1PPAp1s3 = new Paragraph("EARLIEST PRIORITY CLAIMED", NormalFont7);
                    pars1PPAp1s3.Alignment = Element.ALIGN_CENTER;
                    celPPAp1s3x1.AddElement(pars1PPAp1s3);
                    celPPAp1s3x1.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tabPriorityP8.AddCell(celPPAp1s3x1);
                    float[] wdScell1s3 = new float[] { 100 };
                    tabPriorityP8.SetWidths(wdScell1s3);
                    PdfPTable tabP13 = new PdfPTable(3);
                    tabP13.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tabP13.WidthPercentage = 100;
                    tabP13.HorizontalAlignment = 1;
                    //outer cel
                    PdfPCell celP1135 = new PdfPCell();
                    celP1135.VerticalAlignment = 1;
                    celP1135.HorizontalAlignment = 1;
                    Paragraph pars1P1135 = new Paragraph("COUNTRY", NormalFont7);
                    pars1P1135.Alignment = Element.ALIGN_CENTER;
                    celP1135.AddElement(pars1P1135);
                    celP1135.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell celP112135 = new PdfPCell();
                    Paragraph pars1P12135 = new Paragraph("NUMBER", NormalFont7);
                    pars1P12135.Alignment = Element.ALIGN_CENTER;
                    celP112135.AddElement(pars1P12135);
                    celP112135.HorizontalAlignment = 1;
                    celP112135.VerticalAlignment = 1;
                    celP112135.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell celP1132135 = new PdfPCell();
                    Paragraph pars1P1132135 = new Paragraph("DATE", NormalFont7);
                    pars1P1132135.Alignment = Element.ALIGN_CENTER;
                    celP1132135.AddElement(pars1P1132135);
                    celP1132135.VerticalAlignment = 1;
                    celP1132135.HorizontalAlignment = 1;
                    celP1132135.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tabP13.AddCell(celP1135);
                    tabP13.AddCell(celP112135);
                    tabP13.AddCell(celP1132135);
                    float[] wdP13PACK = new float[] { 33, 33, 33 };
                    tabP13.SetWidths(wdP13PACK);
                    // Only the value returned by cm.EarliestPriority is used for the row below.
                    // When that value is null, the country, number and date cells each get a
                    // single space instead.
                    PriorityObject priorhas = new PriorityObject();
                    priorhas = cm.EarliestPriority(pt1Object.p2Register.priority);
                    PdfPTable tabP1211 = new PdfPTable(8);
                    tabP1211.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tabP1211.WidthPercentage = 100;
                    tabP1211.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell celP1133x1 = new PdfPCell();
                    celP1133x1.VerticalAlignment = 1;
                    celP1133x1.AddElement(new Paragraph("33", NormalFont));
                    PdfPCell celP1233x1 = new PdfPCell();
                    if (priorhas != null)
                    {
                        // As on the P2 page, a restrictions text other than the empty string is
                        // shown in place of priorityCountry.
                        if (priorhas.restrictions != "")
                        {
                            celP1233x1.AddElement(new Paragraph(priorhas.restrictions, NormalFont));
                        }
                        else
                        {
                            celP1233x1.AddElement(new Paragraph(priorhas.priorityCountry, NormalFont));
                        }
                    }
                    else
                    {
                        celP1233x1.AddElement(new Paragraph(" ", NormalFont));
                    }
                    celP1233x1.VerticalAlignment = 1;
                    PdfPCell celP12123x1 = new PdfPCell();
                    celP12123x1.AddElement(new Paragraph(" ", NormalFont));
                    celP12123x1.VerticalAlignment = 1;
                    celP12123x1.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell celP33x1 = new PdfPCell();
                    celP33x1.AddElement(new Paragraph("31", NormalFont));
                    celP33x1.VerticalAlignment = 1;
                    PdfPCell celP332x1 = new PdfPCell();
                    if (priorhas != null)
                    {
                        celP332x1.AddElement(new Paragraph(priorhas.priorityNo, NormalFont));
                    }
                    else
                    {
                        celP332x1.AddElement(new Paragraph(" ", NormalFont));
                    }
                    celP332x1.HorizontalAlignment = 1;
                    celP332x1.VerticalAlignment = 1;
                    PdfPCell celP3323x1 = new PdfPCell();
                    celP3323x1.AddElement(new Paragraph(" ", NormalFont));
                    celP3323x1.VerticalAlignment = 1;
                    celP3323x1.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell celP33231x1 = new PdfPCell();
                    celP33231x1.AddElement(new Paragraph("32", NormalFont));
                    celP33231x1.VerticalAlignment = 2;
                    PdfPCell celP332312x1 = new PdfPCell();
                    if (priorhas != null)
                    {
                        celP332312x1.AddElement(new Paragraph(cm.CustomizeDate(priorhas.priorityDate), NormalFont));
                    }
                    else
                    {
                        celP332312x1.AddElement(new Paragraph(" ", NormalFont));
                    }
                    celP332312x1.VerticalAlignment = 2;
                    tabP1211.AddCell(celP1133x1);
                    tabP1211.AddCell(celP1233x1);
                    tabP1211.AddCell(celP12123x1);
                    tabP1211.AddCell(celP33x1);
                    tabP1211.AddCell(celP332x1);
                    tabP1211.AddCell(celP3323x1);
                    tabP1211.AddCell(celP33231x1);
                    tabP1211.AddCell(celP332312x1);
                    // Eight columns {3, 22, 10, 3, 27, 10, 3, 22}, totalling 100. The borderless
                    // 10-share cells are gaps separating the country, number and date groups, each
                    // led by its small label cell.
                    float[] wdP1211x1 = new float[] { 3, 22, 10, 3, 27, 10, 3, 22 };
                    tabP1211.SetWidths(wdP1211x1);
                    PdfPTable tab3Scell = new PdfPTable(1);
                    tab3Scell.WidthPercentage = 100;
                    tab3Scell.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell cel3Scell = new PdfPCell();
                    cel3Scell.VerticalAlignment = 0;
                    Paragraph pars1cX = new Paragraph("TITLE OF INVENTION", NormalFont7);
                    pars1cX.Alignment = Element.ALIGN_CENTER;
                    cel3Scell.AddElement(pars1cX);
                    cel3Scell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tab3Scell.AddCell(cel3Scell);
                    float[] wd7cell = new float[] { 100 };
                    tab3Scell.SetWidths(wd7cell);
                    PdfPTable tab3xscell7 = new PdfPTable(2);
                    tab3xscell7.WidthPercentage = 100;
                    tab3xscell7.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell cel3Scell123 = new PdfPCell();
                    cel3Scell123.VerticalAlignment = 1;
                    cel3Scell123.AddElement(new Paragraph("54", NormalFont7));
                    PdfPCell cel3Scell1234 = new PdfPCell();
                    cel3Scell1234.VerticalAlignment = 0;
                    cel3Scell1234.HorizontalAlignment = 1;
                    cel3Scell1234.AddElement(new Paragraph(pt1Object.patentTitle, NormalFont7));
                    tab3xscell7.AddCell(cel3Scell123);
                    tab3xscell7.AddCell(cel3Scell1234);
                    float[] wd3Scell7 = new float[] { 3, 97 };
                    tab3xscell7.SetWidths(wd3Scell7);
                    //
                    PdfPTable tab3xxcell7 = new PdfPTable(5);
                    tab3xxcell7.WidthPercentage = 100;
                    tab3xxcell7.HorizontalAlignment = 0;
                    //outer cel
                    PdfPCell cel3Scell1231 = new PdfPCell();
                    cel3Scell1231.VerticalAlignment = 5;
                    cel3Scell1231.AddElement(new Paragraph("57", NormalFont7));
                    PdfPCell cel3Scell12342 = new PdfPCell();
                    cel3Scell12342.VerticalAlignment = 0;
                    cel3Scell12342.HorizontalAlignment = 1;
                    cel3Scell12342.AddElement(new Paragraph(pt1Object.p8Publication.patentAbstract, NormalFont7));
                    PdfPCell cel3Scell361 = new PdfPCell();
                    cel3Scell361.VerticalAlignment = 0;
                    cel3Scell361.AddElement(new Paragraph(" ", BigBarcode));
                    cel3Scell361.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PdfPCell cel3Scell3421 = new PdfPCell();
                    cel3Scell3421.VerticalAlignment = 5;
                    cel3Scell3421.HorizontalAlignment = 1;
                    cel3Scell3421.AddElement(new Paragraph("NUMBER OF SHEETS", NormalFont7));
                    PdfPCell cel3Scell3433 = new PdfPCell();
                    cel3Scell3433.VerticalAlignment = 1;
                    cel3Scell3433.AddElement(new Paragraph(" ", NormalFont7));
                    tab3xxcell7.AddCell(cel3Scell1231);
                    tab3xxcell7.AddCell(cel3Scell12342);
                    tab3xxcell7.AddCell(cel3Scell361);
                    tab3xxcell7.AddCell(cel3Scell3421);
                    tab3xxcell7.AddCell(cel3Scell3433);
                    float[] wd3Scell7A = new float[] { 3, 67, 5, 20, 5 };
                    tab3xxcell7.SetWidths(wd3Scell7A);
                    // The picture row has shares {49, 2, 49}: the drawing cell, a borderless
                    // 2-share spacer and the abstract-image cell. Each cell's contents depend on
                    // its own display flag.
                    PdfPTable tab3X1xcell7 = new PdfPTable(3);
                    tab3X1xcell7.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tab3X1xcell7.WidthPercentage = 100;
                    tab3X1xcell7.HorizontalAlignment = 1;
                    //outer cel
                    PdfPCell Sel3Scell3433213 = new PdfPCell();
                    Sel3Scell3433213.HorizontalAlignment = 1;
                    // The drawing cell's caption and vertical alignment are set in a first pass,
                    // and its contents in a second pass over the same three conditions. Only when
                    // displayDevice is true, drawing is non-null and imageURL is not the empty
                    // string does the caption become PATENT IMAGE with alignment 5,
                    // Element.ALIGN_MIDDLE. Every other case keeps an empty caption and alignment
                    // 4, Element.ALIGN_TOP.
                    string bTitle = "";
                    if (pt1Object.p8Publication.displayDevice == true)
                    {
                        if (pt1Object.p8Publication.drawing != null)
                        {
                            if (pt1Object.p8Publication.drawing.imageURL != "")
                            {
                                Sel3Scell3433213.VerticalAlignment = 5;
                                bTitle = "PATENT IMAGE";
                            }
                            else
                            {
                                Sel3Scell3433213.VerticalAlignment = 4;
                            }
                        }
                        else
                        {
                            Sel3Scell3433213.VerticalAlignment = 4;
                        }
                    }
                    else
                    {
                        Sel3Scell3433213.VerticalAlignment = 4;
                    }
                    Paragraph parXZZ = new Paragraph(bTitle, NormalFont);
                    parXZZ.Alignment = Element.ALIGN_CENTER;
                    Sel3Scell3433213.AddElement(parXZZ);
                    // When displayDevice is not true nothing more is added, so the cell holds only
                    // its empty caption. Otherwise there are three outcomes: the image, a MISSING
                    // PICTURE notice for an empty URL, or a replacement cell for a null drawing.
                    if (pt1Object.p8Publication.displayDevice == true)
                    {
                        if (pt1Object.p8Publication.drawing != null)
                        {
                            if (pt1Object.p8Publication.drawing.imageURL != "")
                            {
                                PdfPTable tab3Scell7x = new PdfPTable(1);
                                tab3Scell7x.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                                tab3Scell7x.HorizontalAlignment = 1;
                                // Image.GetInstance loads the picture from imageURL while the page
                                // is being built. If the path or address cannot be read, it throws
                                // and the whole PDF ends in the catch as an error response.
                                iTextSharp.text.Image IMAGERS = iTextSharp.text.Image.GetInstance(pt1Object.p8Publication.drawing.imageURL);
                                IMAGERS.Border = iTextSharp.text.Rectangle.NO_BORDER;
                                // The locals take the stored values crosswise, ImageHeight from
                                // imageWidth and ImageWidth from imageHeight, and the arithmetic
                                // below uses them that way. Example: stored imageWidth 400 and
                                // imageHeight 300 give ImageHeight 400 > ImageWidth 300. The width
                                // is then fixed at 200 points and the height is 200 * 300 / 400 =
                                // 150, keeping the 4:3 shape.
                                int ImageHeight = pt1Object.p8Publication.drawing.imageWidth;
                                int ImageWidth = pt1Object.p8Publication.drawing.imageHeight;
                                float AbsoluteWidth = 0;
                                float AbsoluteHeight = 0;
                                // In the second branch the height is fixed at 160 points: stored
                                // imageWidth 300 and imageHeight 600 give 160 * 300 / 600 = 80
                                // points wide. Square images become 160 by 160. Multiplying by a
                                // float literal first keeps the division in floating point, so the
                                // ratio is not truncated. If either stored size is zero or
                                // negative, both results stay 0 and ScaleAbsolute receives 0 by 0.
                                if (ImageHeight > 0 && ImageWidth > 0)
                                {
                                    if (ImageHeight > ImageWidth)
                                    {
                                        AbsoluteWidth = 200;
                                        AbsoluteHeight = 200f * ImageWidth / ImageHeight;
                                    }
                                    else if (ImageHeight < ImageWidth)
                                    {
                                        AbsoluteHeight = 160;
                                        AbsoluteWidth = 160f * ImageHeight / ImageWidth;
                                    }
                                    else
                                    {
                                        AbsoluteHeight = 160;
                                        AbsoluteWidth = 160;
                                    }
                                }
                                IMAGERS.ScaleAbsolute(AbsoluteWidth, AbsoluteHeight);
                                // The scaled image goes in a borderless cell of a one-column table
                                // nested in the drawing cell. The nested table's
                                // HorizontalAlignment 1, Element.ALIGN_CENTER, centres it within
                                // that cell.
                                PdfPCell CellItem = new PdfPCell(IMAGERS);
                                CellItem.Border = iTextSharp.text.Rectangle.NO_BORDER;
                                tab3Scell7x.AddCell(CellItem);
                                Sel3Scell3433213.AddElement(tab3Scell7x);
                            }
                            else
                            {
                                // An empty imageURL keeps the empty caption and top alignment from
                                // the first pass and adds a 20-point bold MISSING PICTURE notice
                                // in place of the image.
                                Paragraph parPPDD = new Paragraph("MISSING PICTURE", BigFontH);
                                parPPDD.Alignment = Element.ALIGN_CENTER;
                                Sel3Scell3433213.AddElement(parPPDD);
                            }
                        }
                        else
                        {
                            // A null drawing replaces the cell with a fresh one, discarding the
                            // caption and alignment set in the first pass. The new cell has a set
                            // height of 110 points, middle alignment and blank lines around the
                            // MISSING PICTURE notice.
                            Sel3Scell3433213 = new PdfPCell();
                            Sel3Scell3433213.VerticalAlignment = 5;
                            Sel3Scell3433213.HorizontalAlignment = 1;
                            Sel3Scell3433213.FixedHeight = 110f;
                            Sel3Scell3433213.AddElement(new Paragraph(" "));
                            Sel3Scell3433213.AddElement(new Paragraph(" "));
                            Sel3Scell3433213.AddElement(new Paragraph("MISSING PICTURE", BigFontH));
                            Sel3Scell3433213.AddElement(new Paragraph(" "));
                            Sel3Scell3433213.AddElement(new Paragraph(" "));
                        }
                    }
                    // The middle cell is a borderless 2-share gap between the two 49-share picture
                    // cells, so the two framed boxes do not touch.
                    PdfPCell PX3Scell3433213 = new PdfPCell();
                    PX3Scell3433213.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    PX3Scell3433213.VerticalAlignment = 5;
                    PX3Scell3433213.HorizontalAlignment = 1;
                    PX3Scell3433213.AddElement(new Paragraph(" "));
                    PdfPCell PhotoP8b = new PdfPCell();
                    PhotoP8b.HorizontalAlignment = 1;
                    string bTitle3 = "";
                    // The abstract-image cell repeats the drawing cell's logic with
                    // displayAbstractDevice and abstractDrawing, captioned ABSTRACT AS IMAGE. It
                    // uses the same two passes, the same crosswise size locals, the same 200- and
                    // 160-point scaling and the same 110-point replacement cell when
                    // abstractDrawing is null.
                    if (pt1Object.p8Publication.displayAbstractDevice == true)
                    {
                        if (pt1Object.p8Publication.abstractDrawing != null)
                        {
                            if (pt1Object.p8Publication.abstractDrawing.imageURL != "")
                            {
                                PhotoP8b.VerticalAlignment = 5;
                                bTitle3 = "ABSTRACT AS IMAGE";
                            }
                            else
                            {
                                PhotoP8b.VerticalAlignment = 4;
                            }
                        }
                        else
                        {
                            PhotoP8b.VerticalAlignment = 4;
                        }
                    }
                    else
                    {
                        PhotoP8b.VerticalAlignment = 4;
                    }
                    Paragraph parXZZ3 = new Paragraph(bTitle3, NormalFont);
                    parXZZ3.Alignment = Element.ALIGN_CENTER;
                    PhotoP8b.AddElement(parXZZ3);
                    if (pt1Object.p8Publication.displayAbstractDevice == true)
                    {
                        if (pt1Object.p8Publication.abstractDrawing != null)
                        {
                            if (pt1Object.p8Publication.abstractDrawing.imageURL != "")
                            {
                                PdfPTable tab3Scell7x = new PdfPTable(1);
                                tab3Scell7x.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                                tab3Scell7x.HorizontalAlignment = 1;
                                iTextSharp.text.Image IMAGERS = iTextSharp.text.Image.GetInstance(pt1Object.p8Publication.abstractDrawing.imageURL);
                                IMAGERS.Border = iTextSharp.text.Rectangle.NO_BORDER;
                                int ImageHeight = pt1Object.p8Publication.abstractDrawing.imageWidth;
                                int ImageWidth = pt1Object.p8Publication.abstractDrawing.imageHeight;
                                float AbsoluteWidth = 0;
                                float AbsoluteHeight = 0;
                                if (ImageHeight > 0 && ImageWidth > 0)
                                {
                                    if (ImageHeight > ImageWidth)
                                    {
                                        AbsoluteWidth = 200;
                                        AbsoluteHeight = 200f * ImageWidth / ImageHeight;
                                    }
                                    else if (ImageHeight < ImageWidth)
                                    {
                                        AbsoluteHeight = 160;
                                        AbsoluteWidth = 160f * ImageHeight / ImageWidth;
                                    }
                                    else
                                    {
                                        AbsoluteHeight = 160;
                                        AbsoluteWidth = 160;
                                    }
                                }
                                IMAGERS.ScaleAbsolute(AbsoluteWidth, AbsoluteHeight);
                                PdfPCell CellItem = new PdfPCell(IMAGERS);
                                CellItem.Border = iTextSharp.text.Rectangle.NO_BORDER;
                                tab3Scell7x.AddCell(CellItem);
                                PhotoP8b.AddElement(tab3Scell7x);
                            }
                            else
                            {
                                Paragraph parPPDD = new Paragraph("MISSING PICTURE", BigFontH);
                                parPPDD.Alignment = Element.ALIGN_CENTER;
                                PhotoP8b.AddElement(parPPDD);
                            }
                        }
                        else
                        {
                            PhotoP8b = new PdfPCell();
                            PhotoP8b.VerticalAlignment = 5;
                            PhotoP8b.HorizontalAlignment = 1;
                            PhotoP8b.FixedHeight = 110f;
                            PhotoP8b.AddElement(new Paragraph(" "));
                            PhotoP8b.AddElement(new Paragraph(" "));
                            PhotoP8b.AddElement(new Paragraph("MISSING PICTURE", BigFontH));
                            PhotoP8b.AddElement(new Paragraph(" "));
                            PhotoP8b.AddElement(new Paragraph(" "));
                        }
                    }
                    // Whichever cell object each variable holds at this point is added. A
                    // replacement cell created for a null drawing is therefore the one that
                    // appears, not the one captioned in the first pass.
                    tab3X1xcell7.AddCell(Sel3Scell3433213);
                    tab3X1xcell7.AddCell(PX3Scell3433213);
                    tab3X1xcell7.AddCell(PhotoP8b);
                    float[] wd3Scell7Ac = new float[] { 49, 2, 49 };
                    tab3X1xcell7.SetWidths(wd3Scell7Ac);
                    // The P8 tables are added top to bottom, with default-font blank paragraphs
                    // between the sections. The picture row comes last.
                    doc.Add(tableP8);
                    doc.Add(new Paragraph(" ", NormalFont));
                    doc.Add(tabP81);
                    doc.Add(tabP812);
                    doc.Add(new Paragraph(" ", NormalFont));
                    doc.Add(tabPAccording);
                    doc.Add(tabPAn);
                    doc.Add(new Paragraph(" ", NormalFont));
                    doc.Add(tabPs11);
                    doc.Add(tabAplicantP8);
                    doc.Add(new Paragraph(" ", NormalFont));
                    doc.Add(tabInventorsP8);
                    doc.Add(tabApl);
                    doc.Add(new Paragraph(" ", NormalFont));
                    doc.Add(tabPriorityP8);
                    doc.Add(tabP13);
                    doc.Add(tabP1211);
                    doc.Add(new Paragraph(" ", NormalFont));
                    doc.Add(tab3Scell);
                    doc.Add(tab3xscell7);
                    doc.Add(new Paragraph(" ", NormalFont));
                    doc.Add(tab3xxcell7);
                    doc.Add(new Paragraph(" ", NormalFont));
                    doc.Add(tab3X1xcell7);
                }

                // Closing finishes the PDF in the temporary file. It must come before the
                // PdfReader below, which reads that file back from disk by path.
                doc.Close();
                PdfReader reader = new PdfReader(path + name + "T.pdf");
                FileStream fileStream = new FileStream(path + name + ".pdf", FileMode.Create);
                // PdfStamper copies every page of the temporary file into the final stream, so
                // extra content can be drawn over or under each page without rebuilding the form.
                PdfStamper stamper = new PdfStamper(reader, fileStream);
                // PdfReader numbers pages from 1, so the loop runs from 1 to NumberOfPages
                // inclusive and stamps each page exactly once, including every P4 page and the P8
                // page when present.
                for (int i = 1; i <= reader.NumberOfPages; i += 1)
                {
                    Rectangle pageSize = reader.GetPageSizeWithRotation(i);
                    // GetUnderContent draws beneath the page's existing content, so the form text
                    // and tables stay on top of the watermark.
                    iTextSharp.text.pdf.PdfContentByte under = stamper.GetUnderContent(i);
                    // Helvetica Bold with CP1252 encoding at 60 points, not embedded. The graphics
                    // state sets a fill opacity of 0.3, so the grey text is drawn faint.
                    under.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, false), 60);
                    PdfGState gs4 = new PdfGState();
                    gs4.FillOpacity = 0.3f;
                    under.SetGState(gs4);
                    under.SetColorFill(BaseColor.GRAY);
                    under.BeginText();
                    // The text is centred on a point 50 points right of and 50 points below the
                    // page centre, and rotated 45 degrees. On A4, 595 by 842 points, that point is
                    // (347.5, 371).
                    under.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED", (pageSize.Width / 2) + 50, (pageSize.Height / 2) - 50, 45);
                    under.EndText();
                }
                // The stamper is closed first so the final file is written out, then the output
                // stream, then the reader. The temporary file is deleted only after the reader
                // that read it has been closed.
                stamper.Close();
                fileStream.Close();
                reader.Close();
                // Reached only when everything above has succeeded. On the error path the catch
                // leaves both files as they are.
                File.Delete(path + name + "T.pdf");
                // documentURL is the file path on disk, built the same way as the name of the
                // output stream.
                pdfResponse.documentURL = path + name + ".pdf";
                pdfResponse.noError = true;
            }
            catch (Exception ex)
            {
                // Any failure lands here, such as a missing folder, a locked file, an unreadable
                // image or a null field that the code dereferences. Only ex.Message is kept in the
                // response.
                pdfResponse.noError = false;
                pdfResponse.errorMessage = ex.Message;
                pdfResponse.documentURL = "";
            }
            // The same response object is returned on both paths, so callers must check noError
            // before using documentURL.
            return pdfResponse;
        }
    }
}
