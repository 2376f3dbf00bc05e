/*
 * Builds one PDF filing pack for a patent application from a P1CompleteObject and saves it in the
 * folder named by the PTDocuments app setting. A single long method lays out, in order, a Form P1
 * page, a Form P2 register page, one Form P4 page per registrar transaction when a P4 request is
 * lodged, and a Form P8 publication page when a P8 publication is lodged, each built from stacked
 * iTextSharp tables. The pages first go to a draft file ending in "T.pdf". After the document
 * closes, that draft is reopened, every page gets a faint diagonal "CLIENT GENERATED" watermark,
 * the result is saved under the plain ".pdf" name and the draft is deleted. Text formatting,
 * earliest-priority selection and attachment checks come from helper methods of the class or its
 * CommonModules base. The outcome is reported through a PDFGenerationResponse, and exceptions
 * inside the main block are caught there rather than passed to the caller.
 */
using System;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using System.IO;

namespace TorteVik.Classes
{
    public partial class CreatePT1PDF : CommonModules
    {
        /// <summary>
        /// Returns a response with noError true and documentURL set to the full path of the
        /// watermarked file when every step succeeds. Any exception inside the try block instead
        /// leaves noError false, errorMessage holding the exception text and documentURL empty.
        /// pdfFileName is a base name without extension: it is appended to the configured folder
        /// with "T.pdf" for the draft and ".pdf" for the final file. pt1Object, its applicant
        /// array, p2Register and p2Register.inventors are read without null checks, so a null in
        /// any of them raises an exception that ends up in the error response.
        /// </summary>
        public PDFGenerationResponse GenerateP1CPDF(P1CompleteObject pt1Object, string pdfFileName)
        {
            
            // Created before the try block so the catch can still fill it in and the same object
            // is returned on both paths.
            PDFGenerationResponse genResponse = new PDFGenerationResponse();
            // A4 with the library's default margins. Every WidthPercentage below is a share of the
            // width between those margins, about 523 of the page's 595 points. The document is not
            // opened until a writer has been attached, which iTextSharp requires.
            Document pdfDoc = new Document(PageSize.A4);

            try
            {
                //Create file 
                string fileSaveLocation = System.Configuration.ConfigurationManager.AppSettings["PTDocuments"];

                // Kept in its own local so one base name feeds the draft path, the final path and
                // the delete at the end; all three must stay in step.
                string lPDFFileName = pdfFileName;
                // Binds the document to a new file stream on the draft path, and FileMode.Create
                // overwrites any draft of the same name. The folder setting is joined with no
                // separator, so it must end with one: a setting of C:\Docs\ and a name of 123 give
                // C:\Docs\123T.pdf. A missing setting reads as null, which string concatenation
                // treats as empty, so the path becomes relative to the working directory. The
                // writer closes this stream when pdfDoc.Close runs.
                iTextSharp.text.pdf.PdfWriter.GetInstance(pdfDoc, new FileStream(fileSaveLocation + lPDFFileName + "T.pdf", FileMode.Create));
                // All fonts are built-in Helvetica variants, so nothing is embedded, and sizes are
                // in points. The 7pt regular font carries most form text. fontSpace, at 3pt, only
                // makes thin blank paragraphs that act as small gaps between tables.
                iTextSharp.text.Font font8Bold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8.0f, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font font7Normal = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7.0f, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font fontSpace = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 3.0f, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font font9Bold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9.0f, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font font8 = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8.0f, iTextSharp.text.Font.NORMAL);
                // header has the same family, size and style as font8. The P1 date line, the P4
                // pages and the P8 page heading use it.
                iTextSharp.text.Font header = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 8.0f, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font font7Bold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7.0f, iTextSharp.text.Font.BOLD);
                // Strikethrough draws a line through a statement on P1 to mark it as not applying
                // when the related value is empty.
                iTextSharp.text.Font font7Strikethru = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7.0f, iTextSharp.text.Font.STRIKETHRU);
                // font20 is used only for the MISSING PICTURE notices. font15 is used for the
                // large NONE boxes, the blank spacer cells beside the classification and abstract
                // on P8, and the long rule on each P4 page.
                iTextSharp.text.Font font20 = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 20.0f, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font font15 = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 15.0f, iTextSharp.text.Font.BOLD);

                //opens the pdf doc
                pdfDoc.Open();


                // Single-column header table for Form P1. DefaultCell.Border affects only cells
                // the table creates itself, from text or nested tables. A PdfPCell passed to
                // AddCell keeps its own border, which is why the header cell clears its border
                // separately below.
                PdfPTable table = new PdfPTable(1);
                table.DefaultCell.Border = 0;
                
                table.WidthPercentage = 100;
                table.HorizontalAlignment = Element.ALIGN_CENTER;

                // All six header paragraphs go into this one cell through AddElement, which puts
                // the cell into composite mode. In that mode each paragraph's own Alignment
                // decides where it sits, so the form name can be right-aligned while the titles
                // are centred in the same cell.
                PdfPCell cell = new PdfPCell();
               
                cell.VerticalAlignment = Element.ALIGN_CENTER;

                // The form name at the top right. The P2, P4 and P8 pages repeat this pattern with
                // their own names.
                Paragraph drcgr = new Paragraph("FORM P1", font8);

                drcgr.Alignment = Element.ALIGN_RIGHT;
                cell.AddElement(drcgr);

                Paragraph subheader = new Paragraph("REPUBLIC OF SOUTH AFRICA", font8);
                subheader.Alignment = Element.ALIGN_CENTER;
                cell.AddElement(subheader);

                Paragraph subheader1 = new Paragraph("PATENTS ACT, 1978", font8);
                subheader1.Alignment = Element.ALIGN_CENTER;
                cell.AddElement(subheader1);

                // Bold marks the form's main title and its legal reference line. The surrounding
                // lines are regular 8pt and the request sentence below is 7pt.
                Paragraph subheader2 = new Paragraph("APPLICATION FOR A PATENT AND ACKNOWLEDGEMENT OF RECEIPT", font8Bold);
                subheader2.Alignment = Element.ALIGN_CENTER;
                cell.AddElement(subheader2);

                Paragraph subheader3 = new Paragraph("[Section 30 (1)-Regulation 22]", font8Bold);
                subheader3.Alignment = Element.ALIGN_CENTER;
                cell.AddElement(subheader3);

                Paragraph subheader4 = new Paragraph("The granting of a patent is hereby requested by the undermentioned applicant on the basis of the present application.", font7Normal);
                subheader4.Alignment = Element.ALIGN_CENTER;
                cell.AddElement(subheader4);

                // Without this the header would be framed by the default box border that every new
                // PdfPCell has.
                cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                
                cell.HorizontalAlignment = Element.ALIGN_CENTER;

                table.AddCell(cell);


                // pdfDoc.Add lays each element out at the current position, so the order of Add
                // calls is the order on the page. When a table does not fit, the library moves it
                // or carries it onto a following page, so P1 may run past one page before the
                // explicit NewPage for P2.
                pdfDoc.Add(table);

                //------------------------------------------------- 
                pdfDoc.Add(new Paragraph("  " ,fontSpace));
                
                //---------------------------------------------------------------------------
                PdfPTable table1 = new PdfPTable(3);
                
                // Three columns weighted 30:35:35: two boxed captions with a gap between them.
                // With about 523 usable points, the first box is roughly 157 points wide and each
                // of the others about 183.
                table1.WidthPercentage = 100;
                table1.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell11 = new PdfPCell();
                
                cell11.VerticalAlignment = Element.ALIGN_LEFT;

                Paragraph dd1 = new Paragraph("Official Application No.", font7Normal);
                dd1.Alignment = Element.ALIGN_CENTER;
                cell11.AddElement(dd1);

                // Middle spacer cell. Clearing its border leaves only the outer two columns drawn
                // as boxes, matching the layout of the row below.
                PdfPCell cell10 = new PdfPCell();
                
                cell10.VerticalAlignment = Element.ALIGN_LEFT;
                cell10.AddElement(new Paragraph(" ", font7Normal));
                cell10.Border = iTextSharp.text.Rectangle.NO_BORDER;

                PdfPCell cell1 = new PdfPCell();

                cell1.VerticalAlignment = Element.ALIGN_LEFT;

                Paragraph dd2 = new Paragraph("Applicant's or Agent's Reference", font7Normal);
                dd2.Alignment = Element.ALIGN_CENTER;
                cell1.AddElement(dd2);


                table1.AddCell(cell11);
                table1.AddCell(cell10);
                table1.AddCell(cell1);

                // SetWidths takes relative weights, not points, so only the ratios matter. The
                // array length must equal the column count passed to the PdfPTable constructor. A
                // mismatch throws, and the exception ends in the error response.
                float[] widths1 = new float[] { 30f, 35f, 35f };

                table1.SetWidths(widths1);
                pdfDoc.Add(table1);
                //---------------------------------
                PdfPTable table2 = new PdfPTable(5);
                
                table2.WidthPercentage = 100;
                table2.HorizontalAlignment = Element.ALIGN_LEFT;

                // Short fixed numeric labels are printed as given in narrow boxes. The blank
                // paragraphs above and below pad the cell so that this row is taller than the
                // caption row.
                PdfPCell cell21 = new PdfPCell();
                
                cell21.VerticalAlignment = Element.ALIGN_LEFT;
               
                cell21.AddElement(new Paragraph(" ", font7Normal));
                cell21.AddElement(new Paragraph(" 21", font7Normal));
                cell21.AddElement(new Paragraph(" ", font7Normal));
            

                PdfPCell cell22 = new PdfPCell();
                
                cell22.VerticalAlignment = Element.ALIGN_LEFT;
                cell22.AddElement(new Paragraph(" ", font7Normal));
                cell22.AddElement(new Paragraph(" 01", font7Normal));
                cell22.AddElement(new Paragraph(" ", font7Normal));

                PdfPCell cell23 = new PdfPCell();
                
                cell23.VerticalAlignment = Element.ALIGN_LEFT;
                // The application-number box always shows NONE in 15pt bold; this method never
                // writes a real official number there.
                cell23.AddElement(new Paragraph("NONE", font15));

                PdfPCell cell24 = new PdfPCell();
                
                cell24.VerticalAlignment = Element.ALIGN_LEFT;
                cell24.AddElement(new Paragraph(" ", font7Normal));
                // Borderless gap cell that lines up with the spacer column of the caption row
                // above.
                cell24.Border = iTextSharp.text.Rectangle.NO_BORDER;


                PdfPCell cell25 = new PdfPCell();

                cell25.VerticalAlignment = Element.ALIGN_LEFT;
                cell25.AddElement(new Paragraph(" ", font7Normal));
                // The applicant or agent reference from the input, centred in the right-hand box
                // under the reference caption. The same value appears again on the P2 and P4
                // pages.
                Paragraph ref1 = new Paragraph(pt1Object.uniqueReference, font7Normal);
                ref1.Alignment = Element.ALIGN_CENTER;
                cell25.AddElement(ref1);

                table2.AddCell(cell21);
                table2.AddCell(cell22);
                table2.AddCell(cell23);
                table2.AddCell(cell24);
                table2.AddCell(cell25);

                // Weights 5:5:20:35:35 align with the 30:35:35 caption row above. 5+5+20 equals
                // the first caption's 30, and the last two columns sit under the spacer and the
                // reference caption.
                float[] widths2 = new float[] { 5f, 5f, 20f, 35f, 35f };

                table2.SetWidths(widths2);
                pdfDoc.Add(table2);

                //------------------------------------------------- 
                pdfDoc.Add(new Paragraph(" " ,fontSpace));

                //---------------------------
                PdfPTable table3 = new PdfPTable(2);
                
                table3.WidthPercentage = 100;
                table3.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell311 = new PdfPCell();
                
                cell311.VerticalAlignment = Element.ALIGN_LEFT;
                cell311.AddElement(new Paragraph(" 71", font7Normal));
                

                PdfPCell cell312 = new PdfPCell();
                
                cell312.VerticalAlignment = Element.ALIGN_LEFT;
                cell312.AddElement(new Paragraph(" Full Name(s) of Applicant(s)", font7Normal));

                table3.AddCell(cell311);
                table3.AddCell(cell312);

                // A 5:95 split gives a narrow code box and a wide caption box. The title and
                // address-for-service captions further down reuse the same split, so their code
                // boxes line up.
                float[] widths3 = new float[] { 5f, 95f};

                table3.SetWidths(widths3);
                pdfDoc.Add(table3);

                //-------------------------------
                PdfPTable table3b = new PdfPTable(1);
                
                table3b.WidthPercentage = 100f;
                table3b.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell311b = new PdfPCell();
                
                cell311b.VerticalAlignment = Element.ALIGN_LEFT;

                // Applicant blocks are upper-cased only when there are one or two applicants. With
                // three or more they are printed exactly as ApplicantAddressToString returns them.
                // Each applicant is added in array order. A null applicant array throws on the
                // Length read.
                if (pt1Object.applicant.Length <= 2)
                {
                    for (int k = 0; k < pt1Object.applicant.Length; k++)
                    {
                        cell311b.AddElement(new Phrase(this.ApplicantAddressToString(pt1Object.applicant[k]).ToUpper(), font7Normal));
                    }
                }
                else
                {
                    for (int k = 0; k < pt1Object.applicant.Length; k++)
                    {
                        cell311b.AddElement(new Phrase(this.ApplicantAddressToString(pt1Object.applicant[k]), font7Normal));
                    }
                }

                table3b.AddCell(cell311b);

                // A one-column table needs no widths, but the single weight of 100 is harmless: a
                // one-element array matches the column count.
                float[] widths3b = new float[] { 100f };

                table3b.SetWidths(widths3b);
                pdfDoc.Add(table3b);
                
                //------------------------------------------------- 
                pdfDoc.Add(new Paragraph(" " ,fontSpace));

                //------------------------------------------
                PdfPTable table4 = new PdfPTable(2);
               
                table4.WidthPercentage = 100f;
                table4.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell411 = new PdfPCell();
              
                cell411.VerticalAlignment = Element.ALIGN_LEFT;
                cell411.AddElement(new Paragraph(" 54", font7Normal));

                PdfPCell cell412 = new PdfPCell();
             
                cell412.VerticalAlignment = Element.ALIGN_LEFT;
                cell412.AddElement(new Paragraph(" Title of invention", font7Normal));

                table4.AddCell(cell411);
                table4.AddCell(cell412);

                float[] widths4 = new float[] { 5f,95f};

                table4.SetWidths(widths4);
                pdfDoc.Add(table4);

                //--------------------
                PdfPTable table5 = new PdfPTable(1);
               
                table5.WidthPercentage = 100f;
                table5.HorizontalAlignment = Element.ALIGN_LEFT;


                PdfPCell cell512 = new PdfPCell();
              
                cell512.VerticalAlignment = Element.ALIGN_LEFT;
                // The title is printed verbatim in a full-width box. The P2 page repeats it in 8pt
                // and the P8 page in 7pt.
                cell512.AddElement(new Paragraph(pt1Object.patentTitle, font7Normal));

                table5.AddCell(cell512);

                pdfDoc.Add(table5);

                //------------------------------------------------- 

                pdfDoc.Add(new Paragraph(" " ,fontSpace));
                //-------------------
                PdfPTable table6 = new PdfPTable(1);
               
                table6.WidthPercentage = 100f;
                table6.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell611 = new PdfPCell();
               
                cell611.VerticalAlignment = Element.ALIGN_LEFT;
                // The sentence and the three labels always print. Values after the labels are
                // filled in only when at least one priority exists.
                cell611.AddElement(new Paragraph(" The applicant claims priority as set out on the accompanying Form P.2. The earliest priority claimed is", font7Normal));

                // A null or empty priority array prints the labels with nothing after them. The
                // runs of spaces inside the string spread COUNTRY, NUMBER and DATE across the
                // line, because the paragraph has no tab stops.
                if (pt1Object.p2Register.priority == null || pt1Object.p2Register.priority.Length == 0)
                {
                    cell611.AddElement(new Paragraph(" COUNTRY:                                                                                               NUMBER:                                                                                       DATE: ", font7Normal));
                }
                else
                {
                    // EarliestPriority chooses one entry from the array. When that entry's
                    // restrictions text is non-empty, it is printed after COUNTRY in place of
                    // priorityCountry. An empty restrictions string falls through to the country
                    // name.
                    PriorityObject tempPriority = EarliestPriority(pt1Object.p2Register.priority);
                    if (tempPriority.restrictions != "")
                    {
                        // Number and date follow after runs of spaces. The date goes through
                        // CustomizeDate, which is also used for every other date printed from the
                        // input.
                        cell611.AddElement(new Paragraph(" COUNTRY:  " + tempPriority.restrictions + "                                     NUMBER: " + tempPriority.priorityNo + "                                        DATE: " + this.CustomizeDate(tempPriority.priorityDate), font7Normal));
                    }
                    else
                    {
                        cell611.AddElement(new Paragraph(" COUNTRY:  " + tempPriority.priorityCountry + "                                     NUMBER: " + tempPriority.priorityNo + "                                        DATE: " + this.CustomizeDate(tempPriority.priorityDate), font7Normal));
                    }
                }

                table6.AddCell(cell611);

                pdfDoc.Add(table6);

                //------------------------- 
                pdfDoc.Add(new Paragraph(" " ,fontSpace));

                //------------------------
                PdfPTable table7 = new PdfPTable(1);
                
                table7.WidthPercentage = 100;
                table7.HorizontalAlignment = Element.ALIGN_LEFT;


                PdfPCell cell711 = new PdfPCell();
                
                cell711.VerticalAlignment = Element.ALIGN_LEFT;
                // The patent-of-addition statement always prints. An empty additionToPatentNo
                // strikes it through to show it does not apply. A null value is not equal to "",
                // so it prints in the normal font like a real number.
                if (pt1Object.p2Register.additionToPatentNo != "")
                {
                    cell711.AddElement(new Paragraph(" This application is for a patent of addition to patent application No.", font7Normal));
                }
                else
                {
                    cell711.AddElement(new Paragraph(" This application is for a patent of addition to patent application No.", font7Strikethru));
                }

                table7.AddCell(cell711);

                pdfDoc.Add(table7);

                //------------------
                PdfPTable table8 = new PdfPTable(3);
                
                table8.WidthPercentage = 100;
                table8.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell811 = new PdfPCell();
                
                cell811.VerticalAlignment = Element.ALIGN_LEFT;
                cell811.AddElement(new Paragraph(" 21", font7Normal));

                PdfPCell cell812 = new PdfPCell();
                
                cell812.VerticalAlignment = Element.ALIGN_LEFT;

                cell812.AddElement(new Paragraph(" 01", font7Normal));

                PdfPCell cell813 = new PdfPCell();
                
                cell813.VerticalAlignment = Element.ALIGN_LEFT;
                // This cell tests for null, not for empty. An empty string gives an empty bold
                // paragraph, a null gives a single blank, and both leave the number box visually
                // empty.
                if (pt1Object.p2Register.additionToPatentNo != null)
                    cell813.AddElement(new Paragraph(pt1Object.p2Register.additionToPatentNo, font7Bold));
                else
                    cell813.AddElement(new Paragraph(" ", font7Normal));


                table8.AddCell(cell811);
                table8.AddCell(cell812);
                table8.AddCell(cell813);

                float[] widths8 = new float[] { 5f, 5f, 90f };

                table8.SetWidths(widths8);
                pdfDoc.Add(table8);


                //-------------------------------------------------

                pdfDoc.Add(new Paragraph(" " ,fontSpace));

                //------
                PdfPTable table9 = new PdfPTable(1);
               
                table9.WidthPercentage = 100;
                table9.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell911 = new PdfPCell();
              
                cell911.VerticalAlignment = Element.ALIGN_LEFT;

                // Mirrors the patent-of-addition row. A non-empty freshApplicationBasedOn keeps
                // the section 37 statement in normal type, an empty string strikes it through, and
                // a null also counts as non-empty.
                if (pt1Object.p2Register.freshApplicationBasedOn != "")
                {
                    cell911.AddElement(new Paragraph(" This application is a fresh application in terms of section 37 and based on Application No.", font7Normal));
                }
                else
                {
                    cell911.AddElement(new Paragraph(" This application is a fresh application in terms of section 37 and based on Application No.", font7Strikethru));
                }
                table9.AddCell(cell911);

                pdfDoc.Add(table9);

                //------------------------
                PdfPTable table10 = new PdfPTable(3);
                
                table10.WidthPercentage = 100;
                table10.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1011 = new PdfPCell();
               
                cell1011.VerticalAlignment = Element.ALIGN_LEFT;
                cell1011.AddElement(new Paragraph(" 21", font7Normal));

                PdfPCell cell1012 = new PdfPCell();
                
                cell1012.VerticalAlignment = Element.ALIGN_LEFT;
                cell1012.AddElement(new Paragraph(" 01", font7Normal));

                PdfPCell cell1013 = new PdfPCell();
                
                cell1013.VerticalAlignment = Element.ALIGN_LEFT;
                // The base application number is printed in bold when present. For null, the cell
                // gets only a 3pt blank, while the 7pt labels in the neighbouring cells still set
                // the row height.
                if (pt1Object.p2Register.freshApplicationBasedOn != null)
                    cell1013.AddElement(new Paragraph(pt1Object.p2Register.freshApplicationBasedOn, font7Bold));
                else
                    cell1013.AddElement(new Paragraph(" ", fontSpace));

                table10.AddCell(cell1011);
                table10.AddCell(cell1012);
                table10.AddCell(cell1013);

                float[] widths10 = new float[] { 5f, 5f, 90f };

                table10.SetWidths(widths10);
                pdfDoc.Add(table10);
                //----------------------------------------------- 
                pdfDoc.Add(new Paragraph(" " ,fontSpace));

                //---------------------
                PdfPTable table11 = new PdfPTable(1);
               
                // 70% width with left alignment, so this caption box ends short of the right
                // margin, unlike the full-width rows around it.
                table11.WidthPercentage = 70;
                table11.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1111 = new PdfPCell();
              
                cell1111.VerticalAlignment = Element.ALIGN_LEFT;
                cell1111.AddElement(new Paragraph("This application is accompanied by:", font7Normal));

                table11.AddCell(cell1111);
                pdfDoc.Add(table11);

                //---------------------

                AccompaningDocListObject[] accompaningDocList = GetPatentAccompaningListP1C(pt1Object);

                // Each checklist line is its own three-column table weighted 5:5:90: a boxed tick
                // cell holding X or a blank, a boxed item number, and borderless description text.
                // Separate tables keep lines independent, so a line can be added, dropped or
                // reordered without touching the others.
                PdfPTable table12 = new PdfPTable(3);
               
                table12.WidthPercentage = 100;
                table12.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1211 = new PdfPCell();
               
                cell1211.VerticalAlignment = Element.ALIGN_LEFT;

                // Item 1. When the P7 specification is flagged as lodged, the tick box always gets
                // an X. The page count is printed only if specificationPages is neither empty nor
                // "0", otherwise an underscore blank is left for hand entry. For example, "24"
                // gives 'A single copy of a complete specification of 24 pages.' A null count
                // passes both tests and prints nothing between 'of' and 'pages'.
                string complSpecTxt = "";
                if (pt1Object.p7SpecificationLodged)
                {
                    if (this.DocumentExists(pt1Object.recAttachments, "P7S") && pt1Object.specificationPages != "" && pt1Object.specificationPages != "0")
                    {
                        cell1211.AddElement(new Paragraph(" X", font7Normal));
                        complSpecTxt = " A single copy of a complete specification of " + pt1Object.specificationPages + " pages.";
                    }
                    else if (pt1Object.specificationPages != "" && pt1Object.specificationPages != "0")
                    {
                        cell1211.AddElement(new Paragraph(" X", font7Normal));
                        complSpecTxt = " A single copy of a complete specification of " + pt1Object.specificationPages + " pages.";
                    }
                    else
                    {
                        cell1211.AddElement(new Paragraph(" X", font7Normal));
                        complSpecTxt = " A single copy of a complete specification of ______ pages.";
                    }
                }
                else
                {
                    // Not lodged: the tick box stays empty, but the line still prints with the
                    // underscore blank.
                    cell1211.AddElement(new Paragraph(" ", font7Normal));
                    complSpecTxt = " A single copy of a complete specification of ______ pages.";
                }

                PdfPCell cell12129 = new PdfPCell();
                
                cell12129.VerticalAlignment = Element.ALIGN_LEFT;
                cell12129.AddElement(new Paragraph(" 1.", font7Normal));


                PdfPCell cell1212 = new PdfPCell();
                
                cell1212.VerticalAlignment = Element.ALIGN_LEFT;
                cell1212.AddElement(new Paragraph(complSpecTxt, font7Normal));
                cell1212.Border = iTextSharp.text.Rectangle.NO_BORDER;

                table12.AddCell(cell1211);
                table12.AddCell(cell12129);
                table12.AddCell(cell1212);

                float[] widths12 = new float[] { 5f, 5f, 90f };

                table12.SetWidths(widths12);
                pdfDoc.Add(table12);

                //-------------------
                PdfPTable table13 = new PdfPTable(3);
                
                table13.WidthPercentage = 100;
                table13.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1311 = new PdfPCell();
                
                cell1311.VerticalAlignment = Element.ALIGN_LEFT;
                string drwSpecTxt = "";
                // Item 2 follows the same rules as item 1, using drawingPages. "3" gives 'Drawings
                // of 3 sheet(s).' A missing count or an unlodged specification prints the
                // underscore blank, and only a lodged specification ticks the box.
                if (pt1Object.p7SpecificationLodged)
                {
                    if (this.DocumentExists(pt1Object.recAttachments, "P7S") && pt1Object.drawingPages != "" && pt1Object.drawingPages != "0")
                    {
                        cell1311.AddElement(new Paragraph(" X", font7Normal));
                        drwSpecTxt = " Drawings of " + pt1Object.drawingPages + " sheet(s).";
                    }                    
                    else if (pt1Object.drawingPages != "" && pt1Object.drawingPages != "0")
                    {
                        cell1311.AddElement(new Paragraph(" X", font7Normal));
                        drwSpecTxt = " Drawings of " + pt1Object.drawingPages + " sheet(s).";
                    }                    
                    else
                    {
                        cell1311.AddElement(new Paragraph(" X", font7Normal));
                        drwSpecTxt = " Drawings of _____ sheet(s).";
                    }
                }
                else
                {
                    cell1311.AddElement(new Paragraph(" ", font7Normal));
                    drwSpecTxt = " Drawings of _____ sheet(s).";
                }

                PdfPCell cell13129 = new PdfPCell();
                
                cell13129.VerticalAlignment = Element.ALIGN_LEFT;
                cell13129.AddElement(new Paragraph(" 2.", font7Normal));

                PdfPCell cell1312 = new PdfPCell();
                
                cell1312.VerticalAlignment = Element.ALIGN_LEFT;
                cell1312.AddElement(new Paragraph(drwSpecTxt, font7Normal));
                cell1312.Border = iTextSharp.text.Rectangle.NO_BORDER;

                table13.AddCell(cell1311);
                table13.AddCell(cell13129);
                table13.AddCell(cell1312);

                float[] widths13 = new float[] { 5f, 5f, 90f }; 

                table13.SetWidths(widths13);
                pdfDoc.Add(table13);
                //-----------------
                PdfPTable table14 = new PdfPTable(3);
                
                table14.WidthPercentage = 100;
                table14.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1411 = new PdfPCell();
                
                cell1411.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 3 is ticked only from the P8 lodged flag. The P8 page itself is produced
                // later only if p8Publication is also non-null, so a tick here does not by itself
                // guarantee that page.
                if (pt1Object.p8PublicationLodged)
                {
                    cell1411.AddElement(new Paragraph(" X", font7Normal));
                }
                else
                {
                    cell1411.AddElement(new Paragraph(" ", font7Normal));
                }

                PdfPCell cell14129 = new PdfPCell();
                
                cell14129.VerticalAlignment = Element.ALIGN_LEFT;
                cell14129.AddElement(new Paragraph(" 3.", font7Normal));

                PdfPCell cell1412 = new PdfPCell();
                
                cell1412.VerticalAlignment = Element.ALIGN_LEFT;
                cell1412.AddElement(new Paragraph(" Publication particulars and Abstract(Form P8)", font7Normal));
                cell1412.Border = iTextSharp.text.Rectangle.NO_BORDER;

                table14.AddCell(cell1411);
                table14.AddCell(cell14129);
                table14.AddCell(cell1412);

                float[] widths14 = new float[] { 5f, 5f, 90f };

                table14.SetWidths(widths14);
                pdfDoc.Add(table14);

                //----------------
                PdfPTable table15 = new PdfPTable(3);
                
                table15.WidthPercentage = 100;
                table15.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1511 = new PdfPCell();
                
                cell1511.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 4 is ticked only when P8 is lodged, the publication and its drawing both
                // exist, and ImageExists accepts that drawing. The nested tests mean a null
                // publication or drawing never reaches ImageExists.
                if (pt1Object.p8PublicationLodged && pt1Object.p8Publication != null)
                {
                    if (pt1Object.p8Publication.drawing != null)
                    {
                        if (this.ImageExists(pt1Object.p8Publication.drawing))
                        {
                            cell1511.AddElement(new Paragraph(" X", font7Normal));
                        }
                        else
                        {
                            cell1511.AddElement(new Paragraph(" ", font7Normal));
                        }
                    }
                    else
                    {
                        cell1511.AddElement(new Paragraph(" ", font7Normal));
                    }
                }
                else
                {
                    cell1511.AddElement(new Paragraph(" ", font7Normal));
                }

                PdfPCell cell15129 = new PdfPCell();
                
                cell15129.VerticalAlignment = Element.ALIGN_LEFT;
                cell15129.AddElement(new Paragraph(" 4.", font7Normal));

                PdfPCell cell1512 = new PdfPCell();
                
                cell1512.VerticalAlignment = Element.ALIGN_LEFT;
                cell1512.AddElement(new Paragraph(" A copy of Figure of the drawings (if any) for the abstract", font7Normal));
                cell1512.Border = iTextSharp.text.Rectangle.NO_BORDER;

                table15.AddCell(cell1511);
                table15.AddCell(cell15129);
                table15.AddCell(cell1512);

                float[] widths15 = new float[] { 5f, 5f, 90f };

                table15.SetWidths(widths15);
                pdfDoc.Add(table15);

                //------------------------

                PdfPTable table16 = new PdfPTable(3);
                
                table16.WidthPercentage = 100;
                table16.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1611 = new PdfPCell();
               
                cell1611.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 5 is ticked when DocumentExists finds either an AIV or an ASS code among
                // the application's attachments.
                if (this.DocumentExists(pt1Object.recAttachments, "AIV") || this.DocumentExists(pt1Object.recAttachments, "ASS"))
                {
                    cell1611.AddElement(new Paragraph(" X", font7Normal));
                }
                else
                {
                    cell1611.AddElement(new Paragraph(" ", font7Normal));
                }

                PdfPCell cell16129 = new PdfPCell();
                
                cell16129.VerticalAlignment = Element.ALIGN_LEFT;
                cell16129.AddElement(new Paragraph(" 5.", font7Normal));

                PdfPCell cell1612 = new PdfPCell();
                
                cell1612.VerticalAlignment = Element.ALIGN_LEFT;
                cell1612.AddElement(new Paragraph(" Assignment of invention", font7Normal));
                cell1612.Border = iTextSharp.text.Rectangle.NO_BORDER;

                table16.AddCell(cell1611);
                table16.AddCell(cell16129);
                table16.AddCell(cell1612);

                float[] widths16 = new float[] { 5f, 5f, 90f };

                table16.SetWidths(widths16);
                pdfDoc.Add(table16);

                //---------------
                PdfPTable table17 = new PdfPTable(3);
                
                table17.WidthPercentage = 100;
                table17.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1711 = new PdfPCell();
               
                cell1711.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 6 is ticked when DocumentExists finds a PRD attachment.
                if (this.DocumentExists(pt1Object.recAttachments, "PRD"))
                {
                    cell1711.AddElement(new Paragraph(" X", font7Normal));
                }
                else
                {
                    cell1711.AddElement(new Paragraph(" ", font7Normal));
                }

                PdfPCell cell17129 = new PdfPCell();
                
                cell17129.VerticalAlignment = Element.ALIGN_LEFT;
                cell17129.AddElement(new Paragraph(" 6.", font7Normal));

                PdfPCell cell1712 = new PdfPCell();
                
                cell1712.VerticalAlignment = Element.ALIGN_LEFT;
                cell1712.AddElement(new Paragraph(" Certified priority document(s)", font7Normal));
                cell1712.Border = iTextSharp.text.Rectangle.NO_BORDER;

                table17.AddCell(cell1711);
                table17.AddCell(cell17129);
                table17.AddCell(cell1712);

                float[] widths17 = new float[] { 5f, 5f, 90f };

                table17.SetWidths(widths17);
                pdfDoc.Add(table17);

                //------------------
                PdfPTable table18 = new PdfPTable(3);
                
                table18.WidthPercentage = 100;
                table18.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1811 = new PdfPCell();
                
                cell1811.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 7 is ticked when DocumentExists finds a TLP attachment.
                if (this.DocumentExists(pt1Object.recAttachments, "TLP"))
                {
                    cell1811.AddElement(new Paragraph(" X", font7Normal));
                }
                else
                {
                    cell1811.AddElement(new Paragraph(" ", font7Normal));
                }

                PdfPCell cell18129 = new PdfPCell();
               
                cell18129.VerticalAlignment = Element.ALIGN_LEFT;
                cell18129.AddElement(new Paragraph(" 7.", font7Normal));

                PdfPCell cell1812 = new PdfPCell();
               
                cell1812.VerticalAlignment = Element.ALIGN_LEFT;
                cell1812.AddElement(new Paragraph(" Translation(s) of the priority document(s)", font7Normal));
                cell1812.Border = iTextSharp.text.Rectangle.NO_BORDER;

                table18.AddCell(cell1811);
                table18.AddCell(cell18129);
                table18.AddCell(cell1812);

                float[] widths18 = new float[] { 5f, 5f, 90f };

                table18.SetWidths(widths18);
                pdfDoc.Add(table18);

                //-------------
                PdfPTable table19 = new PdfPTable(3);
               
                table19.WidthPercentage = 100;
                table19.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell1911 = new PdfPCell();
                
                cell1911.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 8 is ticked when DocumentExists finds an APR attachment.
                if (this.DocumentExists(pt1Object.recAttachments, "APR"))
                {
                    cell1911.AddElement(new Paragraph(" X", font7Normal));
                }
                else
                {
                    cell1911.AddElement(new Paragraph(" ", font7Normal));
                }

                PdfPCell cell19129 = new PdfPCell();
                
                cell19129.VerticalAlignment = Element.ALIGN_LEFT;
                cell19129.AddElement(new Paragraph(" 8.", font7Normal));

                PdfPCell cell1912 = new PdfPCell();
                
                cell1912.VerticalAlignment = Element.ALIGN_LEFT;
                cell1912.AddElement(new Paragraph(" Assignment of priority rights", font7Normal));
                cell1912.Border = iTextSharp.text.Rectangle.NO_BORDER;

                table19.AddCell(cell1911);
                table19.AddCell(cell19129);
                table19.AddCell(cell1912);

                float[] widths19 = new float[] { 5f, 5f, 90f };

                table19.SetWidths(widths19);
                pdfDoc.Add(table19);

                //--------
                PdfPTable table20 = new PdfPTable(3);
                
                table20.WidthPercentage = 100f;
                table20.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell2011 = new PdfPCell();
               
                cell2011.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 9 is ticked when provApplicationNumber has non-whitespace content.
                // Otherwise, whether the number is null or blank, the tick depends on
                // CheckIfZAPriority over a non-null priority array. For example, "  " trims to
                // empty, so a priority array that CheckIfZAPriority accepts still ticks the box,
                // while a null array leaves it blank.
                if (pt1Object.p2Register.provApplicationNumber != null)
                {
                    if (pt1Object.p2Register.provApplicationNumber.Trim() != "")
                    {
                        cell2011.AddElement(new Paragraph(" X", font7Normal));
                    }
                    else
                    {
                        if (pt1Object.p2Register.priority != null)
                        {
                            if (CheckIfZAPriority(pt1Object.p2Register.priority))
                            {
                                cell2011.AddElement(new Paragraph(" X", font7Normal));
                            }
                            else
                            {
                                cell2011.AddElement(new Paragraph(" ", font7Normal));
                            }
                        }
                        else
                        {
                            cell2011.AddElement(new Paragraph(" ", font7Normal));
                        }
                    }
                }
                else
                {
                    if (pt1Object.p2Register.priority != null)
                    {
                        if (CheckIfZAPriority(pt1Object.p2Register.priority))
                        {
                            cell2011.AddElement(new Paragraph(" X", font7Normal));
                        }
                        else
                        {
                            cell2011.AddElement(new Paragraph(" ", font7Normal));
                        }
                    }
                    else
                    {
                        cell2011.AddElement(new Paragraph(" ", font7Normal));
                    }
                }


                PdfPCell cell20129 = new PdfPCell();
              
                cell20129.VerticalAlignment = Element.ALIGN_LEFT;
                cell20129.AddElement(new Paragraph(" 9.", font7Normal));

                PdfPCell cell2012 = new PdfPCell();
               
                cell2012.VerticalAlignment = Element.ALIGN_LEFT;
                cell2012.AddElement(new Paragraph(" A copy of the Form P.2 and the specification of S.A Patent Application (if applicable).", font7Normal));
                cell2012.Border = iTextSharp.text.Rectangle.NO_BORDER;

                table20.AddCell(cell2011);
                table20.AddCell(cell20129);
                table20.AddCell(cell2012);

                float[] widths20 = new float[] { 5f, 5f, 90f };

                table20.SetWidths(widths20);
                pdfDoc.Add(table20);

                //------------------

                PdfPTable table21 = new PdfPTable(3);
                
                table21.WidthPercentage = 100;
                table21.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell2111 = new PdfPCell();
                
                cell2111.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 10 is ticked only from the P3 declaration flag; no attachment is checked.
                if (pt1Object.p3DeclarationLodged)
                {
                    cell2111.AddElement(new Paragraph(" X", font7Normal));
                }
                else
                {
                    cell2111.AddElement(new Paragraph(" ", font7Normal));
                }

                PdfPCell cell21129 = new PdfPCell();
                
                cell21129.VerticalAlignment = Element.ALIGN_LEFT;
                cell21129.AddElement(new Paragraph(" 10.", font7Normal));

                PdfPCell cell2112 = new PdfPCell();
                
                cell2112.VerticalAlignment = Element.ALIGN_LEFT;
                cell2112.AddElement(new Paragraph(" A declaration and power of attorney on Form P3", font7Normal));
                cell2112.Border = iTextSharp.text.Rectangle.NO_BORDER;

                table21.AddCell(cell2111);
                table21.AddCell(cell21129);
                table21.AddCell(cell2112);

                float[] widths21 = new float[] { 5f, 5f, 90f };

                table21.SetWidths(widths21);
                pdfDoc.Add(table21);

                //-----------------
                PdfPTable table22 = new PdfPTable(3);
                
                table22.WidthPercentage = 100;
                table22.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell2211 = new PdfPCell();
               
                cell2211.VerticalAlignment = Element.ALIGN_LEFT;
                // Item 11 is ticked only from the P26 statement flag.
                if (pt1Object.p26StatementLodged)
                {
                    cell2211.AddElement(new Paragraph(" X", font7Normal));
                }
                else
                {
                    cell2211.AddElement(new Paragraph(" ", font7Normal));
                }

                PdfPCell cell22129 = new PdfPCell();
               
                cell22129.VerticalAlignment = Element.ALIGN_LEFT;
                cell22129.AddElement(new Paragraph(" 11.", font7Normal));

                PdfPCell cell2212 = new PdfPCell();
               
                cell2212.VerticalAlignment = Element.ALIGN_LEFT;
                cell2212.AddElement(new Paragraph(" Statement on the use of indigenous Biological Resource, Genetic Resource, Traditional Knowledge or Use on Form P26", font7Normal));
                cell2212.Border = iTextSharp.text.Rectangle.NO_BORDER;

                table22.AddCell(cell2211);
                table22.AddCell(cell22129);
                table22.AddCell(cell2212);

                float[] widths22 = new float[] { 5f, 5f, 90f };

                table22.SetWidths(widths22);
                pdfDoc.Add(table22);

                //---------------------
                int index = 11;
                // Item numbers continue after the eleven fixed lines. index starts at 11 and is
                // increased before each extra line is drawn, so the first extra line is item 12.
                // With two P4 transactions and three accompanying documents, the transactions are
                // numbered 12 and 13 and the documents 14 to 16. Every extra line is pre-ticked.
                if (pt1Object.p4RequestToRegistrarLodged)
                {
                    // One line per registrar transaction, in array order. This loop reads
                    // p4RequestToRegistrar.transactionDetails directly, so both must be non-null
                    // whenever the lodged flag is true.
                    for (int i = 0; i < pt1Object.p4RequestToRegistrar.transactionDetails.Length; i++)
                    {
                        index++;

                        PdfPTable table23 = new PdfPTable(3);
                        
                        table23.WidthPercentage = 100;
                        table23.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell cell231 = new PdfPCell();
                        
                        cell231.VerticalAlignment = Element.ALIGN_LEFT;
                        cell231.AddElement(new Paragraph(" X", font7Normal));

                        PdfPCell cell2312 = new PdfPCell();
                        
                        cell2312.VerticalAlignment = Element.ALIGN_LEFT;
                        cell2312.AddElement(new Paragraph(" " + index.ToString() + ".", font7Normal));

                        PdfPCell cell2313 = new PdfPCell();
                        
                        cell2313.VerticalAlignment = Element.ALIGN_LEFT;
                        string description = "";
                        // The description is the transaction's own descriptionForDisplay when
                        // useOwnDescription is set. Otherwise it comes from GetP4Description,
                        // looked up by transactionCode.
                        if (pt1Object.p4RequestToRegistrar.transactionDetails[i].useOwnDescription)
                        {
                            description = pt1Object.p4RequestToRegistrar.transactionDetails[i].descriptionForDisplay;
                        }
                        else
                        {
                            description = this.GetP4Description(pt1Object.p4RequestToRegistrar.transactionDetails[i].transactionCode);
                        }
                        cell2313.AddElement(new Paragraph(" " + description, font7Normal));
                        cell2313.Border = iTextSharp.text.Rectangle.NO_BORDER;

                        table23.AddCell(cell231);
                        table23.AddCell(cell2312);
                        table23.AddCell(cell2313);

                        float[] widths23 = new float[] { 5f, 5f, 90f };

                        table23.SetWidths(widths23);
                        pdfDoc.Add(table23);
                    }
                }
                // A null list from GetPatentAccompaningListP1C adds no lines. Each entry's
                // listDescription becomes one ticked, numbered line after the P4 lines, so
                // numbering runs on from them.
                if(accompaningDocList != null)
                {
                    foreach (AccompaningDocListObject listDoc in accompaningDocList)
                    {
                        index++;

                        PdfPTable table2La = new PdfPTable(3);
                        
                        table2La.WidthPercentage = 100;
                        table2La.HorizontalAlignment = Element.ALIGN_LEFT;

                        PdfPCell cell2La1 = new PdfPCell();
                        
                        cell2La1.VerticalAlignment = Element.ALIGN_LEFT;
                        cell2La1.AddElement(new Paragraph(" X", font7Normal));

                        PdfPCell cell2La2 = new PdfPCell();
                        
                        cell2La2.VerticalAlignment = Element.ALIGN_LEFT;
                        cell2La2.AddElement(new Paragraph(" " + index.ToString() + ".", font7Normal));

                        PdfPCell cell2La3 = new PdfPCell();
                        
                        cell2La3.VerticalAlignment = Element.ALIGN_LEFT;
                        cell2La3.AddElement(new Paragraph(" " + listDoc.listDescription, font7Normal));
                        cell2La3.Border = iTextSharp.text.Rectangle.NO_BORDER;

                        table2La.AddCell(cell2La1);
                        table2La.AddCell(cell2La2);
                        table2La.AddCell(cell2La3);

                        float[] widths2La = new float[] { 5f, 5f, 90f };

                        table2La.SetWidths(widths2La);
                        pdfDoc.Add(table2La);

                    }
                }

                
                // Small gap between the checklist and the address-for-service caption.
                pdfDoc.Add(new Paragraph(" " ,fontSpace));
                
                
                //------------------------
                PdfPTable table26 = new PdfPTable(2);
                
                table26.WidthPercentage = 100;
                table26.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell2611 = new PdfPCell();
               
                cell2611.VerticalAlignment = Element.ALIGN_LEFT;
                cell2611.AddElement(new Paragraph(" 74", font7Normal));

                PdfPCell cell2612 = new PdfPCell();
                
                cell2612.VerticalAlignment = Element.ALIGN_LEFT;
                cell2612.AddElement(new Paragraph(" Address of Service:", font7Normal));

                table26.AddCell(cell2611);
                table26.AddCell(cell2612);

                float[] widths26 = new float[] { 5f, 95f };

                table26.SetWidths(widths26);
                pdfDoc.Add(table26);

                //------------------
                PdfPTable table27 = new PdfPTable(1);
                
                table27.WidthPercentage = 100;
                table27.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell2712 = new PdfPCell();
                
                cell2712.VerticalAlignment = Element.ALIGN_LEFT;
                // The AddressToString text goes in a full-width box under the caption. The same
                // helper supplies the address on the P2 and P4 pages.
                cell2712.AddElement(new iTextSharp.text.Phrase(this.AddressToString(pt1Object.addressForService), font7Normal));

                table27.AddCell(cell2712);

                pdfDoc.Add(table27);

                //-------------------------------------
                pdfDoc.Add(new Paragraph(" " ,fontSpace));

                PdfPTable table28 = new PdfPTable(2);
                
                table28.WidthPercentage = 100;
                table28.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell2811 = new PdfPCell();
                
                cell2811.VerticalAlignment = Element.ALIGN_LEFT;
                // Date line left for completion by hand. The right column starts the boxed
                // official receipt area that continues over the next two rows.
                cell2811.AddElement(new Paragraph(" Dated this             day of ", header));
                cell2811.Border = iTextSharp.text.Rectangle.NO_BORDER;

                PdfPCell cell2811Date = new PdfPCell();
                
                cell2811Date.VerticalAlignment = Element.ALIGN_LEFT;

                // The right half of this row and the two rows below stack the receipt caption, the
                // date-stamp caption and the registrar's signature line, all centred in the right
                // column.
                Paragraph paraDated1 = new Paragraph("RECEIVED", font7Normal);
                paraDated1.Alignment = Element.ALIGN_CENTER;
                cell2811Date.AddElement(paraDated1);

                table28.AddCell(cell2811);
                table28.AddCell(cell2811Date);

                float[] widths28 = new float[] { 50f, 50f };

                table28.SetWidths(widths28);
                pdfDoc.Add(table28);

                //---------------------------
                PdfPTable table29 = new PdfPTable(2);
                
                table29.WidthPercentage = 100;
                table29.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell2911 = new PdfPCell();
                
                cell2911.VerticalAlignment = Element.ALIGN_LEFT;
                // Borderless filler so only the right half of this row shows a frame.
                cell2911.AddElement(new Paragraph(" ", font7Normal));
                cell2911.Border = iTextSharp.text.Rectangle.NO_BORDER;

                PdfPCell cell2911Date = new PdfPCell();
                
                cell2911Date.VerticalAlignment = Element.ALIGN_LEFT;

                Paragraph paraDated11 = new Paragraph("Official Date Stamp", font7Normal);
                paraDated11.Alignment = Element.ALIGN_CENTER;
                cell2911Date.AddElement(paraDated11);

                table29.AddCell(cell2911);
                table29.AddCell(cell2911Date);

                float[] widths29 = new float[] { 50f, 50f };

                table29.SetWidths(widths29);
                pdfDoc.Add(table29);

                //---------------------
                PdfPTable table30 = new PdfPTable(2);
                
                table30.WidthPercentage = 100;
                table30.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell3011 = new PdfPCell();
                
                cell3011.VerticalAlignment = Element.ALIGN_LEFT;
                // The 9pt blank paragraph pushes the applicant's dotted signature line down. The
                // right cell opens with a 3pt blank before the registrar's dotted line.
                cell3011.AddElement(new Paragraph(" ", font9Bold));
                cell3011.AddElement(new Paragraph(" ................................................................", font7Normal));
                cell3011.AddElement(new Paragraph("                 Signature of Applicant(s)", font7Normal));
                cell3011.Border = iTextSharp.text.Rectangle.NO_BORDER;

                PdfPCell cell3011Date = new PdfPCell();
               
                cell3011Date.VerticalAlignment = Element.ALIGN_LEFT;
                cell3011Date.AddElement(new Paragraph("  ", fontSpace));

                Paragraph paraDated111 = new Paragraph(".............................................", font7Normal);
                paraDated111.Alignment = Element.ALIGN_CENTER;
                cell3011Date.AddElement(paraDated111);

                Paragraph paraDated112 = new Paragraph("Registrar of Patents", font7Normal);
                paraDated112.Alignment = Element.ALIGN_CENTER;
                cell3011Date.AddElement(paraDated112);

                table30.AddCell(cell3011);
                table30.AddCell(cell3011Date);

                float[] widths30 = new float[] { 50f, 50f };

                table30.SetWidths(widths30);
                pdfDoc.Add(table30);

                //---------------------
                pdfDoc.Add(new Paragraph("This is returned to the applicant's", font7Normal));
                // A closing note of two plain paragraphs, added straight to the document outside
                // any table, so it runs the full text width.
                pdfDoc.Add(new Paragraph("address for service as proof of lodging.", font7Normal));
                                
                // Form P2 always starts on a fresh page, however much of the last page P1 used.
                pdfDoc.NewPage();
                
                // Only this header table is added immediately. The other P2 tables are built first
                // and all added together further down, so the order of construction and the order
                // on the page are separate concerns.
                PdfPTable p2Head1 = new PdfPTable(1);
                p2Head1.DefaultCell.Border = 0;
                
                p2Head1.WidthPercentage = 100;
                p2Head1.HorizontalAlignment = Element.ALIGN_CENTER;

                PdfPCell p2Head1Cell = new PdfPCell();
                
                p2Head1Cell.VerticalAlignment = Element.ALIGN_CENTER;

                Paragraph thisfirst = new Paragraph("FORM P2", font8);
                thisfirst.Alignment = Element.ALIGN_RIGHT;
                p2Head1Cell.AddElement(thisfirst);
                p2Head1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                p2Head1Cell.HorizontalAlignment = Element.ALIGN_CENTER;
                p2Head1.AddCell(p2Head1Cell);
              
                pdfDoc.Add(p2Head1);

                //------------------------- 
                PdfPTable p2Head2 = new PdfPTable(3);
                // Three borderless title cells across the top of the register page, with equal
                // widths.
                p2Head2.DefaultCell.Border = 0;
                
                p2Head2.WidthPercentage = 100;
                p2Head2.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head2Cell1 = new PdfPCell();
                
                p2Head2Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head2Cell1.AddElement(new Paragraph("REPUBLIC OF SOUTH AFRICA", font8));
                p2Head2Cell1.Border = iTextSharp.text.Rectangle.NO_BORDER;
                
                PdfPCell p2Head2Cell2 = new PdfPCell();
                p2Head2Cell2.AddElement(new Paragraph("REGISTER OF PATENTS", font8));
                p2Head2Cell2.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head2Cell2.Border = iTextSharp.text.Rectangle.NO_BORDER;
                
                PdfPCell p2Head2Cell3 = new PdfPCell();
                p2Head2Cell3.AddElement(new Paragraph("PATENTS ACT, 1978", font8));
                p2Head2Cell3.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head2Cell3.Border = iTextSharp.text.Rectangle.NO_BORDER;

                p2Head2.AddCell(p2Head2Cell1);
                p2Head2.AddCell(p2Head2Cell2);
                p2Head2.AddCell(p2Head2Cell3);

                float[] p2Head2F = new float[] { 33f, 33f, 33f };

                p2Head2.SetWidths(p2Head2F);

                // Wrapper table for the titles. AddCell with a nested table uses DefaultCell,
                // whose border was cleared just above, so the three titles appear without an outer
                // frame.
                PdfPTable p2Head3 = new PdfPTable(1);
                p2Head3.DefaultCell.Border = 0;
                
                p2Head3.WidthPercentage = 100;
                p2Head3.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head3Cell = new PdfPCell();
               
                p2Head3Cell.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head3Cell.FixedHeight = 35f;
               
                // The three-column title table becomes this wrapper's only cell. It reaches the
                // page through the wrapper when the P2 tables are added further down.
                p2Head3.AddCell(p2Head2);

                //-----------------------
                PdfPTable p2Head4 = new PdfPTable(3);
                // Boxed captions for application number, provisional lodging date and acceptance
                // date. The cells keep their default borders because they are PdfPCells, even
                // though DefaultCell.Border is zero.
                p2Head4.DefaultCell.Border = 0;
                
                p2Head4.WidthPercentage = 100;
                p2Head4.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head4Cell1 = new PdfPCell();
               
                p2Head4Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head4Cell1.AddElement(new Paragraph("Official application No.", font8));

                PdfPCell p2Head4Cell2 = new PdfPCell();
                p2Head4Cell2.AddElement(new Paragraph("Lodging date: Provisional", font8));
                p2Head4Cell2.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell p2Head4Cell3 = new PdfPCell();
              
                p2Head4Cell3.AddElement(new Paragraph("Acceptance date", font8));
                p2Head4Cell3.VerticalAlignment = Element.ALIGN_CENTER;

                p2Head4.AddCell(p2Head4Cell1);
                p2Head4.AddCell(p2Head4Cell2);
                p2Head4.AddCell(p2Head4Cell3);

                float[] p2Head4F = new float[] { 33f, 33f, 33f };

                p2Head4.SetWidths(p2Head4F);


                //------------
                PdfPTable p2Head5 = new PdfPTable(7);
               
                // Seven columns weighted 3:3:27:3:30:3:30. Narrow code boxes alternate with wide
                // value boxes. The application-number slot shows NONE again and the other value
                // boxes are blank.
                p2Head5.DefaultCell.Border = 0;
                p2Head5.WidthPercentage = 100;
                p2Head5.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head5Cell1 = new PdfPCell();
             
                p2Head5Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head5Cell1.AddElement(new Paragraph("21", font8));

                PdfPCell p2Head5Cell2 = new PdfPCell();
                p2Head5Cell2.AddElement(new Paragraph("01", font8));
                p2Head5Cell2.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell p2Head5Cell3 = new PdfPCell();
                
                p2Head5Cell3.AddElement(new Paragraph("NONE", font15));
                p2Head5Cell3.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell p2Head5Cell4 = new PdfPCell();
                
                p2Head5Cell4.AddElement(new Paragraph("22", font8));
                p2Head5Cell4.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell p2Head5Cell5 = new PdfPCell();
                
                p2Head5Cell5.AddElement(new Paragraph(" ", font8));
                p2Head5Cell5.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell p2Head5Cell6 = new PdfPCell();
                
                p2Head5Cell6.AddElement(new Paragraph("47", font8));
                p2Head5Cell6.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell p2Head5Cell7 = new PdfPCell();
                
                // This cell holds an empty-string paragraph. The same cell object is also added to
                // the p2Head7 table below.
                p2Head5Cell7.AddElement(new Paragraph("", font8));
                p2Head5Cell7.VerticalAlignment = Element.ALIGN_RIGHT;

                p2Head5.AddCell(p2Head5Cell1);
                p2Head5.AddCell(p2Head5Cell2);
                p2Head5.AddCell(p2Head5Cell3);
                p2Head5.AddCell(p2Head5Cell4);
                p2Head5.AddCell(p2Head5Cell5);
                p2Head5.AddCell(p2Head5Cell6);
                p2Head5.AddCell(p2Head5Cell7);

                float[] p2Head5F = new float[] { 3f, 3f, 27f, 3f, 30f, 3f, 30f };

                p2Head5.SetWidths(p2Head5F);

                // Captions for international classification, complete lodging date and grant date,
                // in three equal columns.
                PdfPTable p2Head6 = new PdfPTable(3);
               
                p2Head6.DefaultCell.Border = 0;
                p2Head6.WidthPercentage = 100;
                p2Head6.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head6Cell1 = new PdfPCell();
              
                p2Head6Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head6Cell1.AddElement(new Paragraph("International classification", font8));

                PdfPCell p2Head6Cell2 = new PdfPCell();
                p2Head6Cell2.AddElement(new Paragraph("Lodging date: Complete", font8));
                p2Head6Cell2.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell p2Head6Cell3 = new PdfPCell();
               
                p2Head6Cell3.AddElement(new Paragraph("Granted date", font8));
                p2Head6Cell3.VerticalAlignment = Element.ALIGN_RIGHT;

                p2Head6.AddCell(p2Head6Cell1);
                p2Head6.AddCell(p2Head6Cell2);
                p2Head6.AddCell(p2Head6Cell3);

                float[] p2Head6F = new float[] { 33f, 33f, 33f };

                p2Head4.SetWidths(p2Head6F);

                PdfPTable p2Head7 = new PdfPTable(6);
                
                p2Head7.DefaultCell.Border = 0;
                p2Head7.WidthPercentage = 100;
                p2Head7.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head7Cell1 = new PdfPCell();
                
                p2Head7Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head7Cell1.AddElement(new Paragraph("51", font8));

                PdfPCell p2Head7Cell2 = new PdfPCell();
                // The classification number is formatted by FormatPTOIPC. The same helper fills
                // the classification box on the P8 page, so both pages show the same text.
                p2Head7Cell2.AddElement(new Paragraph(this.FormatPTOIPC(pt1Object.p2Register.internationalClassificationNumber), font8));
                p2Head7Cell2.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell p2Head7Cell3 = new PdfPCell();
               
                p2Head7Cell3.AddElement(new Paragraph("23", font8));
                p2Head7Cell3.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell p2Head7Cell4 = new PdfPCell();
              
                p2Head7Cell4.AddElement(new Paragraph(" ", font8));
                p2Head7Cell4.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell p2Head7Cell5 = new PdfPCell();
              
                p2Head7Cell5.AddElement(new Paragraph(" ", font8));
                p2Head7Cell5.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell p2Head7Cell6 = new PdfPCell();
               
                p2Head7Cell6.AddElement(new Paragraph(" ", font8));
                p2Head7Cell6.VerticalAlignment = Element.ALIGN_RIGHT;

                p2Head7.AddCell(p2Head7Cell1);
                p2Head7.AddCell(p2Head7Cell2);
                p2Head7.AddCell(p2Head7Cell3);
                p2Head7.AddCell(p2Head7Cell4);
                p2Head7.AddCell(p2Head7Cell5);
                p2Head7.AddCell(p2Head7Cell6);
                p2Head7.AddCell(p2Head5Cell7);

                float[] p2Head7F = new float[] { 3f, 30f, 3f, 30f, 3f, 30f };

                p2Head7.SetWidths(p2Head7F);

                // Heading for the applicant list, with the code in a 3-unit box and the caption in
                // a 97-unit box.
                PdfPTable p2Head8 = new PdfPTable(2);
               
                p2Head8.DefaultCell.Border = 0;
                p2Head8.WidthPercentage = 100;
                p2Head8.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head8Cell1 = new PdfPCell();
                
                p2Head8Cell1.AddElement(new Paragraph("71", font8));
                p2Head8Cell1.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell p2Head8Cell2 = new PdfPCell();
                p2Head8Cell2.AddElement(new Paragraph("Full name(s) of applicant(s)/Patentee(s):", font8));
                p2Head8Cell2.VerticalAlignment = Element.ALIGN_CENTER;

                p2Head8.AddCell(p2Head8Cell1);
                p2Head8.AddCell(p2Head8Cell2);

                float[] p2Head8F = new float[] { 3f, 97f };

                p2Head8.SetWidths(p2Head8F);

                PdfPTable p2Head9 = new PdfPTable(1);
                
                p2Head9.DefaultCell.Border = 0;
                p2Head9.WidthPercentage = 100;
                p2Head9.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head9Cell1 = new PdfPCell();
                
                p2Head9Cell1.VerticalAlignment = Element.ALIGN_CENTER;

                // Every applicant is listed through ApplicantAddressToString without upper-casing,
                // unlike P1 with one or two applicants. The array was already read on P1, so
                // reaching this point means it exists.
                for (int k = 0; k < pt1Object.applicant.Length; k++)
                {
                    p2Head9Cell1.AddElement(new Phrase(this.ApplicantAddressToString(pt1Object.applicant[k]), font7Normal));
                }

                p2Head9.AddCell(p2Head9Cell1);

                // Substituted-applicant heading, split 3:63:33. The table beneath uses 66:33, so
                // its name column spans the code and caption columns (3+63=66), and its date
                // column lines up under the registration-date caption.
                PdfPTable p2Head10 = new PdfPTable(3);
                
                p2Head10.DefaultCell.Border = 0;
                p2Head10.WidthPercentage = 100;
                p2Head10.HorizontalAlignment = Element.ALIGN_RIGHT;

                PdfPCell p2Head10Cell1 = new PdfPCell();
                
                p2Head10Cell1.VerticalAlignment = Element.ALIGN_RIGHT;
                p2Head10Cell1.AddElement(new Paragraph("71 ", font8));

                PdfPCell p2Head10Cell2 = new PdfPCell();
                p2Head10Cell2.AddElement(new Paragraph("Applicant substitued: ", font8));
                p2Head10Cell2.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell p2Head10Cell3 = new PdfPCell();
                
                p2Head10Cell3.AddElement(new Paragraph("Date registrered", font8));
                p2Head10Cell3.VerticalAlignment = Element.ALIGN_RIGHT;


                p2Head10.AddCell(p2Head10Cell1);
                p2Head10.AddCell(p2Head10Cell2);
                p2Head10.AddCell(p2Head10Cell3);

                float[] p2Head10F = new float[] { 3f, 63f, 33f };

                p2Head10.SetWidths(p2Head10F);

                PdfPTable p2Head11 = new PdfPTable(2);
                p2Head11.DefaultCell.Border = 0;
                
                p2Head11.WidthPercentage = 100;

                PdfPCell p2Head11Cell1 = new PdfPCell();
               
                p2Head11Cell1.VerticalAlignment = Element.ALIGN_RIGHT;

                // Names and registration dates go in two separate cells, each looping over
                // applicantSubstituted in the same order. The n-th date sits beside the n-th name
                // only if the two helper strings take the same number of lines. Null and empty
                // arrays each print one blank.
                if (pt1Object.p2Register.applicantSubstituted != null)
                {
                    if (pt1Object.p2Register.applicantSubstituted.Length == 0)
                    {
                        p2Head11Cell1.AddElement(new Paragraph(" ", font7Normal));
                    }
                    else
                    {
                        for (int k = 0; k < pt1Object.p2Register.applicantSubstituted.Length; k++)
                        {
                            p2Head11Cell1.AddElement(new Phrase(this.ApplicantAddressToString(pt1Object.p2Register.applicantSubstituted[k]), font7Normal));
                        }
                    }
                }
                else
                {
                    p2Head11Cell1.AddElement(new Paragraph(" ", font7Normal));
                }

                PdfPCell p2Head11Cell2 = new PdfPCell();
               
                // Second pass over the same array, using DateRegAppToString for the narrow date
                // column.
                if (pt1Object.p2Register.applicantSubstituted != null)
                {
                    if (pt1Object.p2Register.applicantSubstituted.Length == 0)
                    {
                        p2Head11Cell2.AddElement(new Paragraph(" ", font7Normal));
                    }
                    else
                    {
                        for (int k = 0; k < pt1Object.p2Register.applicantSubstituted.Length; k++)
                        {
                            p2Head11Cell2.AddElement(new Phrase(this.DateRegAppToString(pt1Object.p2Register.applicantSubstituted[k]), font7Normal));
                        }
                    }
                }
                else
                {
                    p2Head11Cell2.AddElement(new Paragraph(" ", font7Normal));
                }
                p2Head11Cell2.VerticalAlignment = Element.ALIGN_RIGHT;

                p2Head11.AddCell(p2Head11Cell1);
                p2Head11.AddCell(p2Head11Cell2);

                float[] p2Head11F = new float[] { 66f, 33f };

                p2Head11.SetWidths(p2Head11F);


                PdfPTable p2Head12 = new PdfPTable(3);
               
                p2Head12.DefaultCell.Border = 0;
                p2Head12.WidthPercentage = 100;
                p2Head12.HorizontalAlignment = Element.ALIGN_RIGHT;

                PdfPCell p2Head12Cell1 = new PdfPCell();
               
                p2Head12Cell1.VerticalAlignment = Element.ALIGN_RIGHT;
                p2Head12Cell1.AddElement(new Paragraph("71 ", font8));

                PdfPCell p2Head12Cell2 = new PdfPCell();
               
                p2Head12Cell2.AddElement(new Paragraph("Assignee(s):", font8));
                p2Head12Cell2.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell p2Head12Cell3 = new PdfPCell();
                
                p2Head12Cell3.AddElement(new Paragraph("Date registrered", font8));
                p2Head12Cell3.VerticalAlignment = Element.ALIGN_RIGHT;

                p2Head12.AddCell(p2Head12Cell1);
                p2Head12.AddCell(p2Head12Cell2);
                p2Head12.AddCell(p2Head12Cell3);

                float[] p2Head12F = new float[] { 3f, 63f, 33f };

                p2Head12.SetWidths(p2Head12F);

                PdfPTable p2Head13 = new PdfPTable(2);
                p2Head13.DefaultCell.Border = 0;
                
                p2Head13.WidthPercentage = 100;

                PdfPCell p2Head13Cell1 = new PdfPCell();
               
                p2Head13Cell1.VerticalAlignment = Element.ALIGN_RIGHT;

                // Assignees use exactly the substituted-applicant layout: ApplicantAddressToString
                // in the wide cell, DateRegAppToString in the narrow one, and a single blank for a
                // null or empty array.
                if (pt1Object.p2Register.assignees != null)
                {
                    if (pt1Object.p2Register.assignees.Length == 0)
                    {
                        p2Head13Cell1.AddElement(new Paragraph(" ", font7Normal));
                    }
                    else
                    {
                        for (int k = 0; k < pt1Object.p2Register.assignees.Length; k++)
                        {
                            p2Head13Cell1.AddElement(new Phrase(this.ApplicantAddressToString(pt1Object.p2Register.assignees[k]), font7Normal));
                        }
                    }
                }
                else
                {
                    p2Head13Cell1.AddElement(new Paragraph(" ", font7Normal));
                }

                PdfPCell p2Head13Cell2 = new PdfPCell();
                
                if (pt1Object.p2Register.assignees != null)
                {
                    if (pt1Object.p2Register.assignees.Length == 0)
                    {
                        p2Head13Cell2.AddElement(new Paragraph(" ", font7Normal));
                    }
                    else
                    {
                        for (int k = 0; k < pt1Object.p2Register.assignees.Length; k++)
                        {
                            p2Head13Cell2.AddElement(new Phrase(this.DateRegAppToString(pt1Object.p2Register.assignees[k]), font7Normal));
                        }
                    }
                }
                else
                {
                    p2Head13Cell2.AddElement(new Paragraph(" ", font7Normal));
                }

                p2Head13Cell2.VerticalAlignment = Element.ALIGN_RIGHT;

                p2Head13.AddCell(p2Head13Cell1);
                p2Head13.AddCell(p2Head13Cell2);

                float[] p2Head13F = new float[] { 66f, 33f };

                p2Head13.SetWidths(p2Head13F);

                PdfPTable p2Head14 = new PdfPTable(2);
                p2Head14.DefaultCell.Border = 0;
                
                p2Head14.WidthPercentage = 100;
                p2Head14.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head14Cell1 = new PdfPCell();
                
                p2Head14Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head14Cell1.AddElement(new Paragraph("72", font8));

                PdfPCell p2Head14Cell2 = new PdfPCell();
                p2Head14Cell2.AddElement(new Paragraph("Full name(s) of inventor(s): ", font8));
                p2Head14Cell2.VerticalAlignment = Element.ALIGN_CENTER;

                p2Head14.AddCell(p2Head14Cell1);
                p2Head14.AddCell(p2Head14Cell2);

                float[] p2Head14F = new float[] { 3f, 97f };

                p2Head14.SetWidths(p2Head14F);

                PdfPTable p2Head15 = new PdfPTable(1);
                
                p2Head15.DefaultCell.Border = 0;
                p2Head15.WidthPercentage = 100;
                p2Head15.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head15Cell1 = new PdfPCell();
               
                p2Head15Cell1.VerticalAlignment = Element.ALIGN_CENTER;

                // Each inventor is printed through InventorToString in array order, without
                // numbering; the P8 page numbers them. p2Register.inventors must not be null.
                if (pt1Object.p2Register.inventors.Length <= 2)
                {
                    for (int k = 0; k < pt1Object.p2Register.inventors.Length; k++)
                    {
                        p2Head15Cell1.AddElement(new Phrase(this.InventorToString(pt1Object.p2Register.inventors[k]), font7Normal));

                    }
                }
                else
                {
                    for (int k = 0; k < pt1Object.p2Register.inventors.Length; k++)
                    {
                        p2Head15Cell1.AddElement(new Phrase(this.InventorToString(pt1Object.p2Register.inventors[k]), font7Normal));

                    }
                }
                p2Head15.AddCell(p2Head15Cell1);

                // Priority heading row with four equal columns for the label, country, number and
                // date captions.
                PdfPTable p2Head16 = new PdfPTable(4);
               
                p2Head16.DefaultCell.Border = 0;
                p2Head16.WidthPercentage = 100;
                p2Head16.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head16Cell1 = new PdfPCell();
               
                p2Head16Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head16Cell1.AddElement(new Paragraph("Priority claimed: ", font8));

                PdfPCell p2Head16Cell2 = new PdfPCell();
                p2Head16Cell2.AddElement(new Paragraph("Country", font8));
                p2Head16Cell2.VerticalAlignment = Element.ALIGN_CENTER;

                PdfPCell p2Head16Cell3 = new PdfPCell();
               
                p2Head16Cell3.AddElement(new Paragraph("Number ", font8));
                p2Head16Cell3.VerticalAlignment = Element.ALIGN_RIGHT;

                PdfPCell p2Head16Cell4 = new PdfPCell();
              
                p2Head16Cell4.AddElement(new Paragraph("Date ", font8));
                p2Head16Cell4.VerticalAlignment = Element.ALIGN_RIGHT;

                p2Head16.AddCell(p2Head16Cell1);
                p2Head16.AddCell(p2Head16Cell2);
                p2Head16.AddCell(p2Head16Cell3);
                p2Head16.AddCell(p2Head16Cell4);

                float[] p2Head16F = new float[] { 25f, 25f, 25f, 25f };

                p2Head16.SetWidths(p2Head16F);


                // Seven columns weighted 25:3:22:3:22:3:22: a blank indent under the 'Priority
                // claimed' caption, then three code/value pairs. Each priority adds exactly seven
                // cells, one full row, so three priorities make three rows. A null or empty array
                // gets a single all-blank row instead.
                PdfPTable p2Head17 = new PdfPTable(7);
                
                p2Head17.DefaultCell.Border = 0;
                
                p2Head17.WidthPercentage = 100;
                p2Head17.HorizontalAlignment = Element.ALIGN_LEFT;

                if (pt1Object.p2Register.priority != null)
                {
                    if (pt1Object.p2Register.priority.Length > 0)
                    {
                        for (int i = 0; i < pt1Object.p2Register.priority.Length; i++)
                        {
                            PdfPCell p2Head17Cell11 = new PdfPCell();

                            p2Head17Cell11.VerticalAlignment = Element.ALIGN_CENTER;
                            p2Head17Cell11.AddElement(new Paragraph(" ", font8));

                            PdfPCell p2Head17Cell12 = new PdfPCell();
                            p2Head17Cell12.AddElement(new Paragraph("33", font8));
                            p2Head17Cell12.VerticalAlignment = Element.ALIGN_CENTER;

                            PdfPCell p2Head17Cell13 = new PdfPCell();

                            // As on P1, non-empty restrictions text replaces the country name.
                            // Unlike P1, every priority is listed here, not only the earliest.
                            if (pt1Object.p2Register.priority[i].restrictions != "")
                            {
                                p2Head17Cell13.AddElement(new Paragraph(pt1Object.p2Register.priority[i].restrictions, font8));
                            }
                            else
                            {
                                p2Head17Cell13.AddElement(new Paragraph(pt1Object.p2Register.priority[i].priorityCountry, font8));
                            }
                            p2Head17Cell13.VerticalAlignment = Element.ALIGN_RIGHT;

                            PdfPCell p2Head17Cell14 = new PdfPCell();
                          
                            p2Head17Cell14.AddElement(new Paragraph("31", font8));
                            p2Head17Cell14.VerticalAlignment = Element.ALIGN_RIGHT;

                            PdfPCell p2Head17Cell15 = new PdfPCell();
                           
                            p2Head17Cell15.VerticalAlignment = Element.ALIGN_CENTER;
                            p2Head17Cell15.AddElement(new Paragraph(pt1Object.p2Register.priority[i].priorityNo, font8));

                            PdfPCell p2Head17Cell16 = new PdfPCell();
                           
                            p2Head17Cell16.AddElement(new Paragraph("32", font8));
                            p2Head17Cell16.VerticalAlignment = Element.ALIGN_CENTER;

                            PdfPCell p2Head17Cell17 = new PdfPCell();
                            
                            // Each date goes through CustomizeDate, the same formatting as the P1
                            // earliest-priority line.
                            p2Head17Cell17.AddElement(new Paragraph(this.CustomizeDate(pt1Object.p2Register.priority[i].priorityDate), font8));
                            p2Head17Cell17.VerticalAlignment = Element.ALIGN_RIGHT;

                            p2Head17.AddCell(p2Head17Cell11);
                            p2Head17.AddCell(p2Head17Cell12);
                            p2Head17.AddCell(p2Head17Cell13);
                            p2Head17.AddCell(p2Head17Cell14);
                            p2Head17.AddCell(p2Head17Cell15);
                            p2Head17.AddCell(p2Head17Cell16);
                            p2Head17.AddCell(p2Head17Cell17);

                            float[] p2Head17F = new float[] { 25f, 3f, 22f, 3f, 22f, 3f, 22f };

                            p2Head17.SetWidths(p2Head17F);
                        }
                    }
                    else
                    {
                        // Empty-array case: seven blank cells keep the row complete so the table
                        // still draws one boxed row.
                        PdfPCell p2Head17Cell11 = new PdfPCell();
                       
                        p2Head17Cell11.VerticalAlignment = Element.ALIGN_CENTER;
                        p2Head17Cell11.AddElement(new Paragraph(" ", font8));

                        PdfPCell p2Head17Cell12 = new PdfPCell();
                       
                        p2Head17Cell12.AddElement(new Paragraph(" ", font8));
                        p2Head17Cell12.VerticalAlignment = Element.ALIGN_CENTER;

                        PdfPCell p2Head17Cell13 = new PdfPCell();
                        
                        p2Head17Cell13.AddElement(new Paragraph(" ", font8));
                        p2Head17Cell13.VerticalAlignment = Element.ALIGN_RIGHT;

                        PdfPCell p2Head17Cell14 = new PdfPCell();
                       
                        p2Head17Cell14.AddElement(new Paragraph(" ", font8));
                        p2Head17Cell14.VerticalAlignment = Element.ALIGN_RIGHT;

                        PdfPCell p2Head17Cell15 = new PdfPCell();
                       
                        p2Head17Cell15.VerticalAlignment = Element.ALIGN_CENTER;
                        p2Head17Cell15.AddElement(new Paragraph(" ", font8));

                        PdfPCell p2Head17Cell16 = new PdfPCell();
                       
                        p2Head17Cell16.AddElement(new Paragraph(" ", font8));
                        p2Head17Cell16.VerticalAlignment = Element.ALIGN_CENTER;

                        PdfPCell p2Head17Cell17 = new PdfPCell();
                        
                        p2Head17Cell17.AddElement(new Paragraph(" ", font8));
                        p2Head17Cell17.VerticalAlignment = Element.ALIGN_RIGHT;

                        p2Head17.AddCell(p2Head17Cell11);
                        p2Head17.AddCell(p2Head17Cell12);
                        p2Head17.AddCell(p2Head17Cell13);
                        p2Head17.AddCell(p2Head17Cell14);
                        p2Head17.AddCell(p2Head17Cell15);
                        p2Head17.AddCell(p2Head17Cell16);
                        p2Head17.AddCell(p2Head17Cell17);

                        float[] p2Head17F = new float[] { 25f, 3f, 22f, 3f, 22f, 3f, 22f };

                        p2Head17.SetWidths(p2Head17F);
                    }
                }
                else
                {
                    // Null-array case, identical to the empty-array case, so the P2 page looks the
                    // same whether priorities are null or empty.
                    PdfPCell p2Head17Cell11 = new PdfPCell();
                    
                    p2Head17Cell11.VerticalAlignment = Element.ALIGN_CENTER;
                    p2Head17Cell11.AddElement(new Paragraph(" ", font8));

                    PdfPCell p2Head17Cell12 = new PdfPCell();
                   
                    p2Head17Cell12.AddElement(new Paragraph(" ", font8));
                    p2Head17Cell12.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell p2Head17Cell13 = new PdfPCell();
                   
                    p2Head17Cell13.AddElement(new Paragraph(" ", font8));
                    p2Head17Cell13.VerticalAlignment = Element.ALIGN_RIGHT;

                    PdfPCell p2Head17Cell14 = new PdfPCell();
                   
                    p2Head17Cell14.AddElement(new Paragraph(" ", font8));
                    p2Head17Cell14.VerticalAlignment = Element.ALIGN_RIGHT;

                    PdfPCell p2Head17Cell15 = new PdfPCell();
                  
                    p2Head17Cell15.VerticalAlignment = Element.ALIGN_CENTER;
                    p2Head17Cell15.AddElement(new Paragraph(" ", font8));

                    PdfPCell p2Head17Cell16 = new PdfPCell();
                   
                    p2Head17Cell16.AddElement(new Paragraph(" ", font8));
                    p2Head17Cell16.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell p2Head17Cell17 = new PdfPCell();
                    
                    p2Head17Cell17.AddElement(new Paragraph(" ", font8));
                    p2Head17Cell17.VerticalAlignment = Element.ALIGN_RIGHT;

                    p2Head17.AddCell(p2Head17Cell11);
                    p2Head17.AddCell(p2Head17Cell12);
                    p2Head17.AddCell(p2Head17Cell13);
                    p2Head17.AddCell(p2Head17Cell14);
                    p2Head17.AddCell(p2Head17Cell15);
                    p2Head17.AddCell(p2Head17Cell16);
                    p2Head17.AddCell(p2Head17Cell17);

                    float[] p2Head17F = new float[] { 25f, 3f, 22f, 3f, 22f, 3f, 22f };

                    p2Head17.SetWidths(p2Head17F);
                }
                // A single boxed blank row that separates the priority block from the title block.
                PdfPTable p2Head18 = new PdfPTable(1);
                
                p2Head18.DefaultCell.Border = 0;
                p2Head18.WidthPercentage = 100;
                p2Head18.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head18Cell11 = new PdfPCell();
               
                p2Head18Cell11.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head18Cell11.AddElement(new Paragraph(" ", font8));

                p2Head18.AddCell(p2Head18Cell11);

                float[] p2Head18F = new float[] { 100f };

                p2Head18.SetWidths(p2Head18F);

                PdfPTable p2Head19 = new PdfPTable(2);
                
                p2Head19.DefaultCell.Border = 0;
                p2Head19.WidthPercentage = 100;
                p2Head19.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head19Cell1 = new PdfPCell();
                
                p2Head19Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head19Cell1.AddElement(new Paragraph("54", font8));

                PdfPCell p2Head19Cell2 = new PdfPCell();
               
                p2Head19Cell2.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head19Cell2.AddElement(new Paragraph("Title of invention", font8));

                p2Head19.AddCell(p2Head19Cell1);
                p2Head19.AddCell(p2Head19Cell2);

                float[] p2Head19F = new float[] { 3f, 97f };

                p2Head19.SetWidths(p2Head19F);

                PdfPTable p2Head20 = new PdfPTable(1);
                p2Head20.DefaultCell.Border = 0;
                
                p2Head20.WidthPercentage = 100;
                p2Head20.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head20Cell1 = new PdfPCell();
                
                p2Head20Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                // The title is repeated in 8pt regular, larger than the 7pt copy on P1.
                p2Head20Cell1.AddElement(new Paragraph( pt1Object.patentTitle , font8));

                p2Head20.AddCell(p2Head20Cell1);

                float[] p2Head20F = new float[] { 100f};

                p2Head20.SetWidths(p2Head20F);

                PdfPTable p2Head21 = new PdfPTable(1);
                p2Head21.DefaultCell.Border = 0;
                
                p2Head21.WidthPercentage = 100;
                p2Head21.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head21Cell1 = new PdfPCell();
               
                p2Head21Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head21Cell1.AddElement(new Paragraph(" ", font8));

                p2Head21.AddCell(p2Head21Cell1);

                PdfPTable p2Head22 = new PdfPTable(1);
                
                p2Head22.DefaultCell.Border = 0;
                p2Head22.WidthPercentage = 100;
                p2Head22.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head22Cell1 = new PdfPCell();
                
                p2Head22Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head22Cell1.AddElement(new Paragraph("Address of applicant(s)/patentee(s):", font8));

                p2Head22.AddCell(p2Head22Cell1);

                float[] p2Head22F = new float[] { 100f };

                p2Head22.SetWidths(p2Head22F);

                PdfPTable p2Head23 = new PdfPTable(1);
                
                p2Head23.DefaultCell.Border = 0;
                p2Head23.WidthPercentage = 100;
                p2Head23.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head23Cell1 = new PdfPCell();
                
                p2Head23Cell1.VerticalAlignment = Element.ALIGN_CENTER;

                // Applicant addresses without names, through ApplicantNoNameToString, in array
                // order.
                if (pt1Object.applicant.Length <= 2)
                {
                    for (int k = 0; k < pt1Object.applicant.Length; k++)
                    {
                        p2Head23Cell1.AddElement(new Phrase(this.ApplicantNoNameToString(pt1Object.applicant[k]), font7Normal));
                    }
                }
                else
                {
                    for (int k = 0; k < pt1Object.applicant.Length; k++)
                    {
                        p2Head23Cell1.AddElement(new Phrase(this.ApplicantNoNameToString(pt1Object.applicant[k]), font7Normal));
                    }
                }
                p2Head23.AddCell(p2Head23Cell1);

                PdfPTable p2Head24 = new PdfPTable(2);
                
                p2Head24.DefaultCell.Border = 0;
                p2Head24.WidthPercentage = 100;
                p2Head24.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head24Cell1 = new PdfPCell();
               
                p2Head24Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head24Cell1.AddElement(new Paragraph("74", font8));

                PdfPCell p2Head24Cell2 = new PdfPCell();
                
                p2Head24Cell2.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head24Cell2.AddElement(new Paragraph("Address for service", font8));

                p2Head24.AddCell(p2Head24Cell1);
                p2Head24.AddCell(p2Head24Cell2);

                float[] p2Head24F = new float[] { 3f, 97f };

                p2Head24.SetWidths(p2Head24F);

                PdfPTable p2Head25 = new PdfPTable(1);
                p2Head25.DefaultCell.Border = 0;
                
                p2Head25.WidthPercentage = 100;
                p2Head25.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head25Cell1 = new PdfPCell();
                
                p2Head25Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                // Address for service, followed by the same uniqueReference shown on P1, with the
                // prefix 'Reference No. '.
                p2Head25Cell1.AddElement(new Paragraph(this.AddressToString(pt1Object.addressForService), font8));
                p2Head25Cell1.AddElement(new Paragraph("Reference No. " + pt1Object.uniqueReference, font8));

                p2Head25.AddCell(p2Head25Cell1);

                PdfPTable p2Head26 = new PdfPTable(3);
                
                p2Head26.DefaultCell.Border = 0;
                p2Head26.WidthPercentage = 100;
                p2Head26.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell p2Head26Cell1 = new PdfPCell();
                
                p2Head26Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head26Cell1.AddElement(new Paragraph("61", font8));

                PdfPCell p2Head26Cell2 = new PdfPCell();
                p2Head26Cell2.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head26Cell2.AddElement(new Paragraph("Patent of addition No.", font8));

                PdfPCell p2Head26Cell3 = new PdfPCell();
               
                p2Head26Cell3.VerticalAlignment = Element.ALIGN_CENTER;
                p2Head26Cell3.AddElement(new Paragraph("Date of any change", font8));

                p2Head26.AddCell(p2Head26Cell1);
                p2Head26.AddCell(p2Head26Cell2);
                p2Head26.AddCell(p2Head26Cell3);

                // Weighted 3:43:54 so that the two-column row below, weighted 46:54, puts the
                // addition number under the code and caption (3+43=46) and the date under 'Date of
                // any change'.
                float[] p2Head26F = new float[] { 3f, 43f, 54f };

                p2Head26.SetWidths(p2Head26F);

                PdfPTable p2Head27 = new PdfPTable(2);
                p2Head27.DefaultCell.Border = 0;
                
                p2Head27.WidthPercentage = 100;

                PdfPCell p2Head27Cell1 = new PdfPCell();
               
                p2Head27Cell1.VerticalAlignment = Element.ALIGN_RIGHT;
                // The addition number is printed in bold only when the string is not empty. An
                // empty string leaves a blank box.
                if (pt1Object.p2Register.additionToPatentNo != "")
                {
                    p2Head27Cell1.AddElement(new Paragraph(pt1Object.p2Register.additionToPatentNo, font8Bold));
                }
                else
                {
                    p2Head27Cell1.AddElement(new Paragraph(" ", font8));
                }

                PdfPCell p2Head27Cell2 = new PdfPCell();
                
                if (pt1Object.p2Register.additionToPatentNo != "")
                {
                    // The change date shows only when there is an addition number and
                    // ValidDisplayDate accepts dateOfAnyChange. The fresh-application row further
                    // down reads the same dateOfAnyChange field, so one date can appear in both
                    // rows.
                    if (this.ValidDisplayDate(pt1Object.p2Register.dateOfAnyChange))
                    {
                        p2Head27Cell2.AddElement(new Paragraph(this.CustomizeDate(pt1Object.p2Register.dateOfAnyChange), font8));
                    }
                    else
                    {
                        p2Head27Cell2.AddElement(new Paragraph(" ", font8));
                    }
                }
                else
                {
                    p2Head27Cell2.AddElement(new Paragraph(" ", font8));
                }

                p2Head27Cell2.VerticalAlignment = Element.ALIGN_RIGHT;

                p2Head27.AddCell(p2Head27Cell1);
                p2Head27.AddCell(p2Head27Cell2);

                float[] p2Head27F = new float[] { 46f, 54f };

                p2Head27.SetWidths(p2Head27F);


                PdfPTable p2Head28 = new PdfPTable(2);
                p2Head28.DefaultCell.Border = 0;
                
                p2Head28.WidthPercentage = 100;

                PdfPCell p2Head28Cell1 = new PdfPCell();
               
                p2Head28Cell1.VerticalAlignment = Element.ALIGN_RIGHT;
                p2Head28Cell1.AddElement(new Paragraph("Fresh application based on.", font8));

                PdfPCell p2Head28Cell2 = new PdfPCell();
               
                p2Head28Cell2.AddElement(new Paragraph("Date of any change ", font8));
                p2Head28Cell2.VerticalAlignment = Element.ALIGN_RIGHT;

                p2Head28.AddCell(p2Head28Cell1);
                p2Head28.AddCell(p2Head28Cell2);

                float[] p2Head28F = new float[] { 46f, 54f };

                p2Head28.SetWidths(p2Head28F);


                PdfPTable p2Head29 = new PdfPTable(2);
                p2Head29.DefaultCell.Border = 0;
                
                p2Head29.WidthPercentage = 100;

                PdfPCell p2Head29Cell1 = new PdfPCell();
               
                p2Head29Cell1.VerticalAlignment = Element.ALIGN_RIGHT;
                // The fresh-application base number follows the same rule: bold when not empty,
                // otherwise a blank.
                if (pt1Object.p2Register.freshApplicationBasedOn != "")
                {
                    p2Head29Cell1.AddElement(new Paragraph(pt1Object.p2Register.freshApplicationBasedOn, font8Bold));
                }
                else
                {
                    p2Head29Cell1.AddElement(new Paragraph(" ", font8));
                }

                PdfPCell p2Head29Cell2 = new PdfPCell();
               
                p2Head29Cell2.VerticalAlignment = Element.ALIGN_RIGHT;
                // The date shows only when there is a fresh-application number and the shared
                // dateOfAnyChange passes ValidDisplayDate.
                if (pt1Object.p2Register.freshApplicationBasedOn != "")
                {
                    if (this.ValidDisplayDate(pt1Object.p2Register.dateOfAnyChange))
                    {
                        p2Head29Cell2.AddElement(new Paragraph(this.CustomizeDate(pt1Object.p2Register.dateOfAnyChange), font8));
                    }
                    else
                    {
                        p2Head29Cell2.AddElement(new Paragraph(" ", font8));
                    }
                }
                else
                {
                    p2Head29Cell2.AddElement(new Paragraph(" ", font8));
                }

                p2Head29.AddCell(p2Head29Cell1);
                p2Head29.AddCell(p2Head29Cell2);

                float[] p2Head29F = new float[] { 46f, 54f };

                p2Head29.SetWidths(p2Head29F);

                // All P2 tables are added here in page order. The three-column title table is not
                // added directly because it already sits inside p2Head3.
                pdfDoc.Add(p2Head3);
                pdfDoc.Add(p2Head4);
                pdfDoc.Add(p2Head5);
                pdfDoc.Add(p2Head6);
                pdfDoc.Add(p2Head7);
                pdfDoc.Add(p2Head8);
                pdfDoc.Add(p2Head9);
                pdfDoc.Add(p2Head10);
                pdfDoc.Add(p2Head11);
                pdfDoc.Add(p2Head12);
                pdfDoc.Add(p2Head13);
                pdfDoc.Add(p2Head14);
                pdfDoc.Add(p2Head15);
                pdfDoc.Add(p2Head16);
                pdfDoc.Add(p2Head17);
                pdfDoc.Add(p2Head18);
                pdfDoc.Add(p2Head19);
                pdfDoc.Add(p2Head20);
                pdfDoc.Add(p2Head21);
                pdfDoc.Add(p2Head22);
                pdfDoc.Add(p2Head23);
                pdfDoc.Add(p2Head24);
                pdfDoc.Add(p2Head25);
                pdfDoc.Add(p2Head26);
                pdfDoc.Add(p2Head27);
                pdfDoc.Add(p2Head28);
                pdfDoc.Add(p2Head29);

                // Each registrar transaction gets its own Form P4 page. The three nested checks
                // skip this section whenever the request, or its transaction list, is null.
                if (pt1Object.p4RequestToRegistrarLodged)
                {
                    if (pt1Object.p4RequestToRegistrar != null)
                    {
                        if (pt1Object.p4RequestToRegistrar.transactionDetails != null)
                        {
                            for (int i = 0; i < pt1Object.p4RequestToRegistrar.transactionDetails.Length; i++)
                            {
                                // Each transaction starts on a new page, so n transactions add n
                                // pages after P2.
                                pdfDoc.NewPage();

                                PdfPTable p4Head1 = new PdfPTable(1);
                                
                                p4Head1.DefaultCell.Border = 0;
                                p4Head1.WidthPercentage = 100;
                                p4Head1.HorizontalAlignment = Element.ALIGN_CENTER;

                                PdfPCell p4Head1Cell = new PdfPCell();
                               
                                p4Head1Cell.VerticalAlignment = Element.ALIGN_CENTER;

                                Paragraph p4Head1Para1 = new Paragraph("P4", header);
                                p4Head1Para1.Alignment = Element.ALIGN_RIGHT;
                                p4Head1Cell.AddElement(p4Head1Para1);

                                Paragraph p4Head1Para2 = new Paragraph("REPUBLIC OF SOUTH AFRICA", header);
                                p4Head1Para2.Alignment = Element.ALIGN_CENTER;
                                p4Head1Cell.AddElement(p4Head1Para2);

                                Paragraph p4Head1Para3 = new Paragraph("PATENTS ACT, 1978", header);
                                p4Head1Para3.Alignment = Element.ALIGN_CENTER;
                                p4Head1Cell.AddElement(p4Head1Para3);

                                Paragraph p4Head1Para4 = new Paragraph("APPLICATION OR REQUEST TO THE REGISTRAR", font8Bold);
                                p4Head1Para4.Alignment = Element.ALIGN_CENTER;
                                p4Head1Cell.AddElement(p4Head1Para4);

                                Paragraph p4Head1Para5 = new Paragraph("(REGULATION 39)", font8Bold);
                                p4Head1Para5.Alignment = Element.ALIGN_CENTER;
                                p4Head1Cell.AddElement(p4Head1Para5);

                                p4Head1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                                p4Head1Cell.HorizontalAlignment = Element.ALIGN_CENTER;

                                p4Head1.AddCell(p4Head1Cell);
                                pdfDoc.Add(p4Head1);
                                // A Paragraph with no font uses the library default of 12pt
                                // Helvetica, so these gaps are much taller than the 3pt spacers on
                                // P1.
                                pdfDoc.Add(new Paragraph(" "));
                                //----------------------------------------------------
                                PdfPTable p4Head2 = new PdfPTable(3);
                                p4Head2.DefaultCell.Border = 0;
                                
                                // P4 tables use 90% width, left-aligned, leaving an empty strip at
                                // the right margin.
                                p4Head2.WidthPercentage = 90f;
                                p4Head2.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell p4Head2Cell1 = new PdfPCell();
                                
                                p4Head2Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head2Cell1.AddElement(new Paragraph("OFFICIAL APPLICATION NO.", header));

                                PdfPCell p4Head2Cell2 = new PdfPCell();
                               
                                p4Head2Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head2Cell2.AddElement(new Paragraph(" ", header));
                                p4Head2Cell2.Border = iTextSharp.text.Rectangle.NO_BORDER;

                                PdfPCell p4Head2Cell3 = new PdfPCell();
                                
                                p4Head2Cell3.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head2Cell3.AddElement(new Paragraph("AGENT REFERENCE", header));

                                p4Head2.AddCell(p4Head2Cell1);
                                p4Head2.AddCell(p4Head2Cell2);
                                p4Head2.AddCell(p4Head2Cell3);

                                // Three equal 30-unit columns inside that 90% width: two boxed
                                // captions with a borderless gap between them.
                                float[] p4Head2F = new float[] { 30f, 30f, 30f };

                                p4Head2.SetWidths(p4Head2F);
                                pdfDoc.Add(p4Head2);

                                //-------------------
                                PdfPTable p4Head3 = new PdfPTable(5);
                                p4Head3.DefaultCell.Border = 0;
                                
                                p4Head3.WidthPercentage = 90f;
                                p4Head3.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell p4Head3Cell1 = new PdfPCell();
                               
                                p4Head3Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head3Cell1.AddElement(new Paragraph(" 21", header));

                                PdfPCell p4Head3Cell2 = new PdfPCell();
                                p4Head3Cell2.AddElement(new Paragraph(" 01", header));
                                p4Head3Cell2.VerticalAlignment = Element.ALIGN_LEFT;

                                PdfPCell p4Head3Cell3 = new PdfPCell();
                                
                                p4Head3Cell3.AddElement(new Paragraph("NONE", font15));
                                p4Head3Cell3.VerticalAlignment = Element.ALIGN_LEFT;

                                PdfPCell p4Head3Cell4 = new PdfPCell();
                               
                                p4Head3Cell4.AddElement(new Paragraph(" ", header));
                                p4Head3Cell4.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head3Cell4.Border = iTextSharp.text.Rectangle.NO_BORDER;

                                PdfPCell p4Head3Cell5 = new PdfPCell();
                                
                                p4Head3Cell5.AddElement(new Paragraph(pt1Object.uniqueReference, header));
                                p4Head3Cell5.VerticalAlignment = Element.ALIGN_LEFT;

                                p4Head3.AddCell(p4Head3Cell1);
                                p4Head3.AddCell(p4Head3Cell2);
                                p4Head3.AddCell(p4Head3Cell3);
                                p4Head3.AddCell(p4Head3Cell4);
                                p4Head3.AddCell(p4Head3Cell5);

                                // 5+5+20 matches the first 30-unit caption above, so the code
                                // boxes and NONE sit under the official-number caption, and the
                                // reference in the last 30 units sits under the agent-reference
                                // caption.
                                float[] p4Head3F = new float[] { 5f, 5f, 20f, 30f, 30f };

                                p4Head3.SetWidths(p4Head3F);
                                pdfDoc.Add(p4Head3);

                                //------------
                                pdfDoc.Add(new Paragraph(" "));

                                PdfPTable p4Head4 = new PdfPTable(1);
                                p4Head4.DefaultCell.Border = 0;
                                
                                // A 35%-wide caption box, narrower than the tables around it.
                                p4Head4.WidthPercentage = 35f;
                                p4Head4.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell p4Head4Cell1 = new PdfPCell();
                                
                                p4Head4Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head4Cell1.AddElement(new Paragraph("IN THE NAME OF:", header));

                                p4Head4.AddCell(p4Head4Cell1);
                                pdfDoc.Add(p4Head4);

                                //---------------------

                                PdfPTable p4Head5 = new PdfPTable(2);
                                p4Head5.DefaultCell.Border = 0;
                                
                                p4Head5.WidthPercentage = 90f;
                                p4Head5.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell p4Head5Cell1 = new PdfPCell();
                                
                                p4Head5Cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                                p4Head5Cell1.AddElement(new Paragraph("71", header));

                                PdfPCell p4Head5Cell2 = new PdfPCell();
                                p4Head5Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                                // Applicant names only, through ApplicantNameToString, in the
                                // header font. The loop repeats unchanged for every transaction
                                // page.
                                for (int k = 0; k < pt1Object.applicant.Length; k++)
                                {
                                    p4Head5Cell2.AddElement(new Phrase(this.ApplicantNameToString(pt1Object.applicant[k]), header));
                                }
                                p4Head5.AddCell(p4Head5Cell1);
                                p4Head5.AddCell(p4Head5Cell2);

                                float[] p4Head5F = new float[] { 4f, 86f };

                                p4Head5.SetWidths(p4Head5F);

                                pdfDoc.Add(p4Head5);
                                pdfDoc.Add(new Paragraph(" "));

                                //-------------
                                pdfDoc.Add(new Paragraph(" " ,fontSpace));
                                
                                //------------

                                PdfPTable p4Head6 = new PdfPTable(1);
                                p4Head6.DefaultCell.Border = 0;
                                
                                p4Head6.WidthPercentage = 90f;
                                p4Head6.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell p4Head6Cell1 = new PdfPCell();
                                
                                p4Head6Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                // section and regulation values go straight into the request
                                // sentence. The transaction's transDescription follows as the text
                                // of the request itself, framed by blank lines.
                                p4Head6Cell1.AddElement(new Paragraph("In terms of the following section(s) " + pt1Object.p4RequestToRegistrar.transactionDetails[i].section + " of the Act and/or regulation(s) " + pt1Object.p4RequestToRegistrar.transactionDetails[i].regulation + " of the Patent Regulations, the applicant hereby request the following:", header));
                                p4Head6Cell1.AddElement(new Paragraph(" ", header));
                                p4Head6Cell1.AddElement(new Paragraph(pt1Object.p4RequestToRegistrar.transactionDetails[i].transDescription, header));
                                p4Head6Cell1.AddElement(new Paragraph(" ", header));

                                p4Head6.AddCell(p4Head6Cell1);
                                pdfDoc.Add(p4Head6);

                                //----------
                                pdfDoc.Add(new Paragraph(" " ,header));

                                PdfPTable p4Head7 = new PdfPTable(1);
                                p4Head7.DefaultCell.Border = 0;
                                
                                p4Head7.WidthPercentage = 90f;
                                p4Head7.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell p4Head7Cell1 = new PdfPCell();
                                
                                p4Head7Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head7Cell1.AddElement(new Paragraph("Documents, if any, lodged in support of the request:", header));

                                p4Head7.AddCell(p4Head7Cell1);
                                pdfDoc.Add(p4Head7);

                                //----------
                                if (pt1Object.p4RequestToRegistrar.transactionDetails[i].recAttachments != null)
                                {
                                    // Supporting documents are numbered from 1 within each
                                    // transaction, with one two-column row per attachment showing
                                    // its fileDescription. A null or empty attachment list prints
                                    // a single N/A row instead.
                                    if (pt1Object.p4RequestToRegistrar.transactionDetails[i].recAttachments.Length != 0)
                                    {
                                        for (int k = 0; k < pt1Object.p4RequestToRegistrar.transactionDetails[i].recAttachments.Length; k++)
                                        {

                                            PdfPTable p4Head71 = new PdfPTable(2);
                                            
                                            p4Head71.DefaultCell.Border = 0;
                                            p4Head71.WidthPercentage = 90f;
                                            p4Head71.HorizontalAlignment = Element.ALIGN_LEFT;

                                            PdfPCell p4Head71Cell1 = new PdfPCell();
                                          
                                            p4Head71Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                            // (k + 1) turns the zero-based index into the printed
                                            // number, so the third attachment shows "3.".
                                            p4Head71Cell1.AddElement(new Paragraph((k + 1).ToString() + ".", header));

                                            PdfPCell p4Head71Cell2 = new PdfPCell();
                                            
                                            p4Head71Cell2.AddElement(new Paragraph(pt1Object.p4RequestToRegistrar.transactionDetails[i].recAttachments[k].fileDescription, header));
                                            p4Head71Cell2.VerticalAlignment = Element.ALIGN_LEFT;

                                            p4Head71.AddCell(p4Head71Cell1);
                                            p4Head71.AddCell(p4Head71Cell2);

                                            float[] p4Head71F = new float[] { 5f, 85f };

                                            p4Head71.SetWidths(p4Head71F);

                                            pdfDoc.Add(p4Head71);
                                        }
                                    }
                                    else
                                    {
                                        PdfPTable p4Head71 = new PdfPTable(1);
                                       
                                        p4Head71.DefaultCell.Border = 0;
                                        p4Head71.WidthPercentage = 90f;
                                        p4Head71.HorizontalAlignment = Element.ALIGN_LEFT;

                                        PdfPCell p4Head71Cell1 = new PdfPCell();
                                       
                                        p4Head71Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                        p4Head71Cell1.AddElement(new Paragraph(" N/A ", header));

                                        p4Head71.AddCell(p4Head71Cell1);
                                        pdfDoc.Add(p4Head71);

                                    }
                                }
                                else
                                {
                                    PdfPTable p4Head71 = new PdfPTable(1);
                                    
                                    p4Head71.DefaultCell.Border = 0;
                                    p4Head71.WidthPercentage = 90f;
                                    p4Head71.HorizontalAlignment = Element.ALIGN_LEFT;

                                    PdfPCell p4Head71Cell1 = new PdfPCell();
                                    
                                    p4Head71Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                    p4Head71Cell1.AddElement(new Paragraph(" N/A ", header));

                                    p4Head71.AddCell(p4Head71Cell1);
                                    pdfDoc.Add(p4Head71);
                                }

                                //--------------
                                PdfPTable p4Head8 = new PdfPTable(1);
                                p4Head8.DefaultCell.Border = 0;
                                
                                p4Head8.WidthPercentage = 70f;
                                p4Head8.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell p4Head8Cell1 = new PdfPCell();
                               
                                p4Head8Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head8Cell1.AddElement(new Paragraph("ADDRESS FOR SERVICE", header));
                                p4Head8Cell1.Border = iTextSharp.text.Rectangle.NO_BORDER;

                                p4Head8.AddCell(p4Head8Cell1);

                                float[] p4Head8F = new float[] { 70f };

                                p4Head8.SetWidths(p4Head8F);
                                pdfDoc.Add(p4Head8);

                                //------------------
                                PdfPTable p4Head9 = new PdfPTable(4);
                                
                                p4Head9.DefaultCell.Border = 0;
                                p4Head9.WidthPercentage = 90f;
                                p4Head9.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell p4Head9Cell1 = new PdfPCell();
                                
                                p4Head9Cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                                p4Head9Cell1.AddElement(new Phrase(" 74", header));

                                PdfPCell p4Head9Cell2 = new PdfPCell();
                                
                                p4Head9Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head9Cell2.AddElement(new Phrase(this.AddressToString(pt1Object.addressForService), header));

                                PdfPCell p4Head9Cell3 = new PdfPCell();
                                
                                p4Head9Cell3.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head9Cell3.AddElement(new Paragraph(" ", header));
                                p4Head9Cell3.Border = iTextSharp.text.Rectangle.NO_BORDER;

                                PdfPCell p4Head9Cell4 = new PdfPCell();
                                p4Head9Cell4.VerticalAlignment = Element.ALIGN_MIDDLE;
                                p4Head9Cell4.HorizontalAlignment = Element.ALIGN_CENTER;
                                p4Head9Cell4.Border = iTextSharp.text.Rectangle.NO_BORDER;

                                // The date beside the signature comes from the server clock when
                                // the PDF is generated: the day number from DateTime.Now.Day, then
                                // what CustomizeToFullDate returns for the current date string.
                                // DateTime.Now.ToString() follows the server's culture settings,
                                // so the helper receives a culture-formatted string.
                                int todayx = System.DateTime.Now.Day;
                                Paragraph paraDated = new Paragraph(todayx.ToString() + " " + this.CustomizeToFullDate(System.DateTime.Now.ToString()), header);
                                paraDated.Alignment = Element.ALIGN_CENTER;
                                p4Head9Cell4.AddElement(paraDated);

                                p4Head9Cell4.AddElement(new Paragraph(" ", header));

                                Paragraph paraDated2 = new Paragraph(" ", font7Normal);
                                paraDated2.Alignment = Element.ALIGN_CENTER;
                                p4Head9Cell4.AddElement(paraDated2);

                                Paragraph paraDated3 = new Paragraph("__________________________", header);
                                paraDated3.Alignment = Element.ALIGN_CENTER;
                                p4Head9Cell4.AddElement(paraDated3);

                                Paragraph paraDated4 = new Paragraph("Signature of Applicant", header);
                                paraDated4.Alignment = Element.ALIGN_CENTER;
                                p4Head9Cell4.AddElement(paraDated4);

                                p4Head9.AddCell(p4Head9Cell1);
                                p4Head9.AddCell(p4Head9Cell2);
                                p4Head9.AddCell(p4Head9Cell3);
                                p4Head9.AddCell(p4Head9Cell4);

                                // Weighted 5:50:10:25: code box, boxed address, borderless gap and
                                // the borderless dated signature block.
                                float[] p4Head9F = new float[] { 5f, 50f, 10f, 25f };

                                p4Head9.SetWidths(p4Head9F);
                                pdfDoc.Add(p4Head9);

                                //-----------------
                                pdfDoc.Add(new Paragraph(" ", header));

                                // A long underscore line in 15pt bold serves as a horizontal rule
                                // between the applicant's part of the form and the official
                                // section.
                                Paragraph p4Head10 = new Paragraph("__________________________________________________________", font15);
                                p4Head10.Alignment = Element.ALIGN_LEFT;
                                pdfDoc.Add(p4Head10);

                                Paragraph p4Head10A = new Paragraph("FOR OFFICIAL USE ONLY", header);
                                p4Head10A.Alignment = Element.ALIGN_CENTER;
                                pdfDoc.Add(p4Head10A);

                                //-----------

                                PdfPTable p4Head11 = new PdfPTable(3);
                                p4Head11.DefaultCell.Border = 0;
                                
                                p4Head11.WidthPercentage = 90f;
                                p4Head11.HorizontalAlignment = Element.ALIGN_LEFT;

                                PdfPCell p4Head11Cell1 = new PdfPCell();
                                
                                p4Head11Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head11Cell1.AddElement(new Phrase("The above application or request is hereby allowed/refused.", header));
                                p4Head11Cell1.AddElement(new Paragraph(" ", header));
                                p4Head11Cell1.AddElement(new Phrase("Reasons for refusal of conditions of allowance, if any:", header));
                                p4Head11Cell1.Border = iTextSharp.text.Rectangle.NO_BORDER;

                                PdfPCell p4Head11Cell3 = new PdfPCell();
                               
                                p4Head11Cell3.VerticalAlignment = Element.ALIGN_LEFT;
                                p4Head11Cell3.AddElement(new Paragraph(" ", header));
                                p4Head11Cell3.Border = iTextSharp.text.Rectangle.NO_BORDER;

                                PdfPCell p4Head11Cell2 = new PdfPCell();
                                
                                p4Head11Cell2.VerticalAlignment = Element.ALIGN_LEFT;

                                Paragraph p4Head11Cell22 = new Paragraph("OFFICIAL DATE STAMP", header);
                                p4Head11Cell22.Alignment = Element.ALIGN_CENTER;
                                p4Head11Cell2.AddElement(p4Head11Cell22);
                                p4Head11Cell2.AddElement(new Paragraph(" ", header));
                                p4Head11Cell2.AddElement(new Paragraph(" ", header));

                                Paragraph p4Head11Cell23 = new Paragraph("________________________", header);
                                p4Head11Cell23.Alignment = Element.ALIGN_CENTER;
                                p4Head11Cell2.AddElement(p4Head11Cell23);

                                Paragraph p4Head11Cell24 = new Paragraph("REGISTRAR OF PATENTS", header);
                                p4Head11Cell24.Alignment = Element.ALIGN_CENTER;
                                p4Head11Cell2.AddElement(p4Head11Cell24);

                                p4Head11.AddCell(p4Head11Cell1);
                                p4Head11.AddCell(p4Head11Cell3);
                                p4Head11.AddCell(p4Head11Cell2);

                                // Weighted 60:5:25: borderless decision text, a narrow gap, and a
                                // boxed area for the date stamp and the registrar's signature.
                                float[] p4Head11F = new float[] { 60f, 5f, 25f };

                                p4Head11.SetWidths(p4Head11F);
                                pdfDoc.Add(p4Head11);

                                pdfDoc.Add(new Paragraph(" " ,header));
                            }
                        }
                    }
                }
                // The P8 page is produced only when the lodged flag is set and the publication
                // object exists. As with P2, its tables are built first and added in one block at
                // the end.
                if (pt1Object.p8PublicationLodged && pt1Object.p8Publication != null)
                {
                    pdfDoc.NewPage();

                    PdfPTable p8Head1 = new PdfPTable(1);
                    p8Head1.DefaultCell.Border = 0;
                    
                    p8Head1.WidthPercentage = 100;
                    p8Head1.HorizontalAlignment = Element.ALIGN_CENTER;

                    PdfPCell p8Head1Cell = new PdfPCell();
                   
                    p8Head1Cell.VerticalAlignment = Element.ALIGN_CENTER;

                    Paragraph p8Head1Para1 = new Paragraph("P8", header);
                    p8Head1Para1.Alignment = Element.ALIGN_RIGHT;
                    p8Head1Cell.AddElement(p8Head1Para1);

                    Paragraph p8Head1Para2 = new Paragraph("REPUBLIC OF SOUTH AFRICA", header);
                    p8Head1Para2.Alignment = Element.ALIGN_CENTER;
                    p8Head1Cell.AddElement(p8Head1Para2);

                    Paragraph p8Head1Para3 = new Paragraph("PATENTS ACT, 1978", header);
                    p8Head1Para3.Alignment = Element.ALIGN_CENTER;
                    p8Head1Cell.AddElement(p8Head1Para3);

                    Paragraph p8Head1Para4 = new Paragraph("PUBLICATION PARTICULARS AND ABSTRACT", font8Bold);
                    p8Head1Para4.Alignment = Element.ALIGN_CENTER;
                    p8Head1Cell.AddElement(p8Head1Para4);

                    Paragraph p8Head1Para5 = new Paragraph("[Section 32(3)(a) – Regulation 2291)(g) AND 31]", font8Bold);
                    p8Head1Para5.Alignment = Element.ALIGN_CENTER;
                    p8Head1Cell.AddElement(p8Head1Para5);

                    p8Head1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    p8Head1Cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    p8Head1.AddCell(p8Head1Cell);
                    //----------------
                    PdfPTable p8Head2 = new PdfPTable(3);
                    p8Head2.DefaultCell.Border = 0;
                    
                    p8Head2.WidthPercentage = 100f;
                    p8Head2.HorizontalAlignment = Element.ALIGN_CENTER;

                    PdfPCell p8Head2Cell1 = new PdfPCell();
                    
                    p8Head2Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head2Cell1.HorizontalAlignment = Element.ALIGN_CENTER;

                    Paragraph p8Head2Cell11 = new Paragraph("OFFICIAL APPLICATION NO.", font7Normal);
                    p8Head2Cell11.Alignment = Element.ALIGN_CENTER;

                    p8Head2Cell1.AddElement(p8Head2Cell11);
                    p8Head2Cell1.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head2Cell2 = new PdfPCell();
                    
                    Paragraph p8Head2Cell22 = new Paragraph("LODGING DATE", font7Normal);
                    p8Head2Cell22.Alignment = Element.ALIGN_CENTER;

                    p8Head2Cell2.AddElement(p8Head2Cell22);
                    p8Head2Cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                    p8Head2Cell2.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head2Cell2.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head2Cell3 = new PdfPCell();
                    
                    Paragraph p8Head2Cell33 = new Paragraph("ACCEPTANCE DATE", font7Normal);
                    p8Head2Cell33.Alignment = Element.ALIGN_CENTER;

                    p8Head2Cell3.AddElement(p8Head2Cell33);
                    p8Head2Cell3.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head2Cell3.HorizontalAlignment = Element.ALIGN_CENTER;
                    p8Head2Cell3.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    p8Head2.AddCell(p8Head2Cell1);
                    p8Head2.AddCell(p8Head2Cell2);
                    p8Head2.AddCell(p8Head2Cell3);

                    float[] p8Head2F = new float[] { 33f, 33f, 33f };

                    p8Head2.SetWidths(p8Head2F);

                    //----------------
                    PdfPTable p8Head3 = new PdfPTable(9);
                    // Nine columns in three groups of 3:3:27, each group under one 33-unit caption
                    // of the table above. The first group holds two codes and NONE. The second and
                    // third each start with a borderless blank and then hold a code and an empty
                    // value box.
                    p8Head3.DefaultCell.Border = 0;
                    
                    p8Head3.WidthPercentage = 100;
                    p8Head3.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell p8Head3Cell1 = new PdfPCell();
                    
                    p8Head3Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head3Cell1.AddElement(new Paragraph("21", font8));

                    PdfPCell p8Head3Cell2 = new PdfPCell();
                    p8Head3Cell2.AddElement(new Paragraph("01", font8));
                    p8Head3Cell2.VerticalAlignment = Element.ALIGN_CENTER;


                    PdfPCell p8Head3Cell3 = new PdfPCell();
                    
                    p8Head3Cell3.AddElement(new Paragraph("NONE", font15));
                    p8Head3Cell3.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell p8Head3Cell4 = new PdfPCell();
                    
                    p8Head3Cell4.AddElement(new Paragraph(" ", font8));
                    p8Head3Cell4.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head3Cell4.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head3Cell5 = new PdfPCell();
                    p8Head3Cell5.AddElement(new Paragraph("22", font8));
                    p8Head3Cell5.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell p8Head3Cell6 = new PdfPCell();
                    
                    p8Head3Cell6.AddElement(new Paragraph(" ", font8));
                    p8Head3Cell6.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head3Cell6.HorizontalAlignment = Element.ALIGN_CENTER;

                    PdfPCell p8Head3Cell7 = new PdfPCell();
                    
                    p8Head3Cell7.AddElement(new Paragraph(" ", font8));
                    p8Head3Cell7.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head3Cell7.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head3Cell8 = new PdfPCell();
                    p8Head3Cell8.AddElement(new Paragraph("47", font8));
                    p8Head3Cell8.VerticalAlignment = Element.ALIGN_RIGHT;

                    PdfPCell p8Head3Cell9 = new PdfPCell();
                    
                    p8Head3Cell9.AddElement(new Paragraph(" ", font8));
                    p8Head3Cell9.VerticalAlignment = Element.ALIGN_RIGHT;

                    p8Head3.AddCell(p8Head3Cell1);
                    p8Head3.AddCell(p8Head3Cell2);
                    p8Head3.AddCell(p8Head3Cell3);
                    p8Head3.AddCell(p8Head3Cell4);
                    p8Head3.AddCell(p8Head3Cell5);
                    p8Head3.AddCell(p8Head3Cell6);
                    p8Head3.AddCell(p8Head3Cell7);
                    p8Head3.AddCell(p8Head3Cell8);
                    p8Head3.AddCell(p8Head3Cell9);

                    float[] p8Head3F = new float[] { 3f, 3f, 27f, 3f, 3f, 27f, 3f, 3f, 27f };

                    p8Head3.SetWidths(p8Head3F);

                    //----------------
                    PdfPTable p8Head4 = new PdfPTable(3);
                    
                    p8Head4.WidthPercentage = 100f;
                    p8Head4.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell p8Head4Cell1 = new PdfPCell();
                    
                    p8Head4Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                    Paragraph p8Head4Cell11 = new Paragraph("INTERNATIONAL CLASSIFICATION", font7Normal);
                    p8Head4Cell11.Alignment = Element.ALIGN_CENTER;
                    p8Head4Cell1.AddElement(p8Head4Cell11);
                    p8Head4Cell1.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head4Cell2 = new PdfPCell();
                   
                    p8Head4Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                    p8Head4Cell2.AddElement(new Paragraph(" ", font7Normal));
                    p8Head4Cell2.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head4Cell3 = new PdfPCell();
                    
                    p8Head4Cell3.VerticalAlignment = Element.ALIGN_LEFT;
                    Paragraph p8Head4Cell31 = new Paragraph("NOT FOR PUBLICATION", font7Normal);
                    p8Head4Cell31.Alignment = Element.ALIGN_CENTER;
                    p8Head4Cell3.AddElement(p8Head4Cell31);
                    p8Head4Cell3.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    p8Head4.AddCell(p8Head4Cell1);
                    p8Head4.AddCell(p8Head4Cell2);
                    p8Head4.AddCell(p8Head4Cell3);

                    // Weighted 45:10:45, so the classification caption sits over the boxed
                    // classification and the right-hand caption over the classifying-office box in
                    // the next table (3+42=45, then 10, then 45).
                    float[] p8Head4F = new float[] { 45f, 10f, 45f };

                    p8Head4.SetWidths(p8Head4F);


                    //----------------
                    PdfPTable p8Head5 = new PdfPTable(4);
                    
                    p8Head5.WidthPercentage = 100f;
                    p8Head5.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell p8Head5Cell1 = new PdfPCell();
                   
                    p8Head5Cell1.VerticalAlignment = Element.ALIGN_LEFT;
                    p8Head5Cell1.AddElement(new Paragraph("51", font7Normal));

                    PdfPCell p8Head5Cell2 = new PdfPCell();
                    p8Head5Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                    p8Head5Cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                    // The same FormatPTOIPC text as the P2 page, centred in its box.
                    Paragraph p8Head5Cell22 = new Paragraph(this.FormatPTOIPC(pt1Object.p2Register.internationalClassificationNumber), font7Normal);
                    p8Head5Cell22.Alignment = Element.ALIGN_CENTER;
                    p8Head5Cell2.AddElement(p8Head5Cell22);

                    PdfPCell p8Head5Cell3 = new PdfPCell();
                    p8Head5Cell3.VerticalAlignment = Element.ALIGN_LEFT;
                    p8Head5Cell3.AddElement(new Paragraph(" ", font15));
                    p8Head5Cell3.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head5Cell4 = new PdfPCell();
                   
                    p8Head5Cell4.VerticalAlignment = Element.ALIGN_LEFT;
                    p8Head5Cell4.AddElement(new Paragraph("CLASSIFIED BY: WIPO", font7Normal));

                    p8Head5.AddCell(p8Head5Cell1);
                    p8Head5.AddCell(p8Head5Cell2);
                    p8Head5.AddCell(p8Head5Cell3);
                    p8Head5.AddCell(p8Head5Cell4);

                    float[] p8Head5F = new float[] { 3f, 42f, 10f, 45f };

                    p8Head5.SetWidths(p8Head5F);

                    //----------------
                    PdfPTable p8Head6 = new PdfPTable(1);
                    
                    p8Head6.WidthPercentage = 100f;
                    p8Head6.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell p8Head60 = new PdfPCell();
                   
                    p8Head60.VerticalAlignment = Element.ALIGN_LEFT;
                    Paragraph p8Head6Para = new Paragraph("FULL NAME(S) OF APPLICANT(S)", font7Normal);
                    p8Head6Para.Alignment = Element.ALIGN_CENTER;
                    p8Head60.AddElement(p8Head6Para);
                    p8Head60.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    p8Head6.AddCell(p8Head60);

                    float[] p8Head6F = new float[] { 100f };

                    p8Head6.SetWidths(p8Head6F);

                    //----------------
                    PdfPTable p8Head8 = new PdfPTable(2);
                    
                    p8Head8.WidthPercentage = 100f;
                    p8Head8.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell p8Head8Cell1 = new PdfPCell();
                    p8Head8Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head8Cell1.AddElement(new Paragraph("71", font7Normal));

                    PdfPCell p8Head8Cell2 = new PdfPCell();
                    p8Head8Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                    p8Head8Cell2.HorizontalAlignment = Element.ALIGN_CENTER;

                    // Every applicant is listed through ApplicantAddressToString, in array order,
                    // without upper-casing.
                    for (int k = 0; k < pt1Object.applicant.Length; k++)
                    {
                        p8Head8Cell2.AddElement(new Phrase(this.ApplicantAddressToString(pt1Object.applicant[k]), font7Normal));
                    }


                    p8Head8.AddCell(p8Head8Cell1);
                    p8Head8.AddCell(p8Head8Cell2);

                    float[] p8Head8F = new float[] { 3f, 97f };

                    p8Head8.SetWidths(p8Head8F);

                    //----------------
                    PdfPTable p8Head10 = new PdfPTable(1);
                    
                    p8Head10.WidthPercentage = 100f;
                    p8Head10.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell p8Head100 = new PdfPCell();
                   
                    p8Head100.VerticalAlignment = Element.ALIGN_LEFT;
                    Paragraph p8Head10Para = new Paragraph("FULL NAME(S) OF INVENTORS(S)", font7Normal);
                    p8Head10Para.Alignment = Element.ALIGN_CENTER;
                    p8Head100.AddElement(p8Head10Para);
                    p8Head100.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    p8Head10.AddCell(p8Head100);

                    float[] p8Head10F = new float[] { 100f };

                    p8Head10.SetWidths(p8Head10F);

                    //----------------
                    PdfPTable p8Head11 = new PdfPTable(2);
                    
                    p8Head11.WidthPercentage = 100f;
                    p8Head11.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell p8Head11Cell1 = new PdfPCell();
                    
                    p8Head11Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head11Cell1.AddElement(new Paragraph("72", font7Normal));

                    PdfPCell p8Head11Cell2 = new PdfPCell();
                    p8Head11Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                    p8Head11Cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                    // Inventors are numbered from 1 in front of each name, so the second one is
                    // prefixed "2. ".
                    for (int k = 0; k < pt1Object.p2Register.inventors.Length; k++)
                    {
                        p8Head11Cell2.AddElement(new Phrase((k + 1).ToString() + ". " + this.InventorToString(pt1Object.p2Register.inventors[k]), font7Normal));
                    }

                    p8Head11.AddCell(p8Head11Cell1);
                    p8Head11.AddCell(p8Head11Cell2);

                    float[] p8Head11F = new float[] { 3f, 97f };

                    p8Head11.SetWidths(p8Head11F);

                    //------------------
                    PdfPTable p8Head12 = new PdfPTable(1);
                    
                    p8Head12.WidthPercentage = 100f;
                    p8Head12.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell p8Head120 = new PdfPCell();
                    
                    p8Head120.VerticalAlignment = Element.ALIGN_LEFT;
                    Paragraph p8Head12Para = new Paragraph("EARLIEST PRIORITY CLAIMED", font7Normal);
                    p8Head12Para.Alignment = Element.ALIGN_CENTER;
                    p8Head120.AddElement(p8Head12Para);
                    p8Head120.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    p8Head12.AddCell(p8Head120);

                    float[] p8Head12F = new float[] { 100f };

                    p8Head12.SetWidths(p8Head12F);

                    //-----------------
                    PdfPTable p8Head13 = new PdfPTable(3);
                    p8Head13.DefaultCell.Border = 0;
                    
                    p8Head13.WidthPercentage = 100;
                    p8Head13.HorizontalAlignment = Element.ALIGN_CENTER;

                    PdfPCell p8Head13Cell1 = new PdfPCell();
                    p8Head13Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head13Cell1.HorizontalAlignment = Element.ALIGN_CENTER;
                    Paragraph p8Head13Cell11 = new Paragraph("COUNTRY", font7Normal);
                    p8Head13Cell11.Alignment = Element.ALIGN_CENTER;
                    p8Head13Cell1.AddElement(p8Head13Cell11);
                    p8Head13Cell1.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head13Cell2 = new PdfPCell();
                    
                    Paragraph p8Head13Cell22 = new Paragraph("NUMBER", font7Normal);
                    p8Head13Cell22.Alignment = Element.ALIGN_CENTER;
                    p8Head13Cell2.AddElement(p8Head13Cell22);
                    p8Head13Cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                    p8Head13Cell2.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head13Cell2.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head13Cell3 = new PdfPCell();
                    
                    Paragraph p8Head13Cell33 = new Paragraph("DATE", font7Normal);
                    p8Head13Cell33.Alignment = Element.ALIGN_CENTER;
                    p8Head13Cell3.AddElement(p8Head13Cell33);
                    p8Head13Cell3.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head13Cell3.HorizontalAlignment = Element.ALIGN_CENTER;
                    p8Head13Cell3.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    p8Head13.AddCell(p8Head13Cell1);
                    p8Head13.AddCell(p8Head13Cell2);
                    p8Head13.AddCell(p8Head13Cell3);

                    float[] p8Head13F = new float[] { 33f, 33f, 33f };

                    p8Head13.SetWidths(p8Head13F);

                    //------------------
                    PriorityObject tempPriority = new PriorityObject();
                    // The PriorityObject created on the line above is replaced by whatever
                    // EarliestPriority returns, and the priority array is passed in as it stands.
                    // The cells below check the result for null and print blanks in that case.
                    tempPriority = EarliestPriority(pt1Object.p2Register.priority);
                    //----------------
                    PdfPTable p8Head14 = new PdfPTable(8);
                    p8Head14.DefaultCell.Border = 0;
                    
                    p8Head14.WidthPercentage = 100;
                    p8Head14.HorizontalAlignment = Element.ALIGN_LEFT;
                    PdfPCell p8Head14Cell1 = new PdfPCell();
                    
                    p8Head14Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head14Cell1.AddElement(new Paragraph("33", font8));

                    PdfPCell p8Head14Cell2 = new PdfPCell();
                    // The country cell shows priorityCountry when a priority was found and a blank
                    // otherwise.
                    if (tempPriority != null)
                    {
                        if (tempPriority.restrictions != "")
                        {
                            p8Head14Cell2.AddElement(new Paragraph(tempPriority.priorityCountry, font8));
                        }
                        else
                        {
                            p8Head14Cell2.AddElement(new Paragraph(tempPriority.priorityCountry, font8));
                        }
                    }
                    else
                    {
                        p8Head14Cell2.AddElement(new Paragraph(" ", font8));
                    }
                    p8Head14Cell2.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell p8Head14Cell3 = new PdfPCell();
                    
                    p8Head14Cell3.AddElement(new Paragraph(" ", font8));
                    p8Head14Cell3.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head14Cell3.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head14Cell4 = new PdfPCell();
                    p8Head14Cell4.AddElement(new Paragraph("31", font8));
                    p8Head14Cell4.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell p8Head14Cell5 = new PdfPCell();
                    p8Head14Cell5.VerticalAlignment = Element.ALIGN_CENTER;
                    if (tempPriority != null)
                    {
                        p8Head14Cell5.AddElement(new Paragraph(tempPriority.priorityNo, font8));
                    }
                    else
                    {
                        p8Head14Cell5.AddElement(new Paragraph(" ", font8));
                    }

                    p8Head14Cell5.HorizontalAlignment = Element.ALIGN_CENTER;
                    p8Head14Cell5.VerticalAlignment = Element.ALIGN_CENTER;

                    PdfPCell p8Head14Cell6 = new PdfPCell();
                    p8Head14Cell6.AddElement(new Paragraph(" ", font8));
                    p8Head14Cell6.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head14Cell6.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head14Cell7 = new PdfPCell();
                    p8Head14Cell7.AddElement(new Paragraph("32", font8));
                    p8Head14Cell7.VerticalAlignment = Element.ALIGN_RIGHT;

                    PdfPCell p8Head14Cell8 = new PdfPCell();
                    if (tempPriority != null)
                    {
                        p8Head14Cell8.AddElement(new Paragraph(this.CustomizeDate(tempPriority.priorityDate), font8));
                    }
                    else
                    {
                        p8Head14Cell8.AddElement(new Paragraph(" ", font8));
                    }
                    p8Head14Cell8.VerticalAlignment = Element.ALIGN_RIGHT;

                    p8Head14.AddCell(p8Head14Cell1);
                    p8Head14.AddCell(p8Head14Cell2);
                    p8Head14.AddCell(p8Head14Cell3);
                    p8Head14.AddCell(p8Head14Cell4);
                    p8Head14.AddCell(p8Head14Cell5);
                    p8Head14.AddCell(p8Head14Cell6);
                    p8Head14.AddCell(p8Head14Cell7);
                    p8Head14.AddCell(p8Head14Cell8);

                    // Weighted 3:22:10:3:27:10:3:22, pairing each code with its value and
                    // separating the pairs with borderless 10-unit gaps. The pairs fall roughly
                    // under the three 33-unit captions above.
                    float[] p8Head14F = new float[] { 3f, 22f, 10f, 3f, 27f, 10f, 3f, 22f };

                    p8Head14.SetWidths(p8Head14F);

                    //----------------
                    PdfPTable p8Head21 = new PdfPTable(1);
                    
                    p8Head21.WidthPercentage = 100f;
                    p8Head21.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell p8Head210 = new PdfPCell();
                    
                    p8Head210.VerticalAlignment = Element.ALIGN_LEFT;

                    Paragraph p8Head21Para = new Paragraph("TITLE OF INVENTION", font7Normal);
                    p8Head21Para.Alignment = Element.ALIGN_CENTER;
                    p8Head210.AddElement(p8Head21Para);
                    p8Head210.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    p8Head21.AddCell(p8Head210);

                    float[] p8Head21F = new float[] { 100f };

                    p8Head21.SetWidths(p8Head21F);

                    //----------------
                    PdfPTable p8Head15 = new PdfPTable(2);
                    
                    p8Head15.WidthPercentage = 100f;
                    p8Head15.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell p8Head15Cell1 = new PdfPCell();
                    
                    p8Head15Cell1.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head15Cell1.AddElement(new Paragraph("54", font7Normal));

                    PdfPCell p8Head15Cell2 = new PdfPCell();
                    
                    p8Head15Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                    p8Head15Cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                    p8Head15Cell2.AddElement(new Paragraph(pt1Object.patentTitle, font7Normal));

                    p8Head15.AddCell(p8Head15Cell1);
                    p8Head15.AddCell(p8Head15Cell2);

                    float[] p8Head15F = new float[] { 3f, 97f };

                    p8Head15.SetWidths(p8Head15F);

                    //---------------
                    PdfPTable p8Head17 = new PdfPTable(5);
                    
                    p8Head17.WidthPercentage = 100f;
                    p8Head17.HorizontalAlignment = Element.ALIGN_LEFT;

                    PdfPCell p8Head17Cell1 = new PdfPCell();
                    
                    p8Head17Cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                    p8Head17Cell1.AddElement(new Paragraph("57", font7Normal));

                    PdfPCell p8Head17Cell2 = new PdfPCell();
                    p8Head17Cell2.VerticalAlignment = Element.ALIGN_LEFT;
                    p8Head17Cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                    // The abstract is read from p8Publication, which is non-null inside this
                    // block.
                    p8Head17Cell2.AddElement(new Paragraph(pt1Object.p8Publication.patentAbstract, font7Normal));

                    PdfPCell p8Head17Cell3 = new PdfPCell();
                    p8Head17Cell3.VerticalAlignment = Element.ALIGN_LEFT;
                    p8Head17Cell3.AddElement(new Paragraph(" ", font15));
                    p8Head17Cell3.Border = iTextSharp.text.Rectangle.NO_BORDER;

                    PdfPCell p8Head17Cell4 = new PdfPCell();
                   
                    p8Head17Cell4.VerticalAlignment = Element.ALIGN_MIDDLE;
                    p8Head17Cell4.HorizontalAlignment = Element.ALIGN_CENTER;
                    p8Head17Cell4.AddElement(new Paragraph("NUMBER OF SHEETS", font7Normal));

                    PdfPCell p8Head17Cell5 = new PdfPCell();
                    
                    p8Head17Cell5.VerticalAlignment = Element.ALIGN_CENTER;
                    p8Head17Cell5.AddElement(new Paragraph(" ", font7Normal));

                    p8Head17.AddCell(p8Head17Cell1);
                    p8Head17.AddCell(p8Head17Cell2);
                    p8Head17.AddCell(p8Head17Cell3);
                    p8Head17.AddCell(p8Head17Cell4);
                    p8Head17.AddCell(p8Head17Cell5);

                    // Weighted 3:67:5:20:5: code, abstract, borderless gap, sheet-count caption,
                    // and a small empty box for the count.
                    float[] p8Head17F = new float[] { 3f, 67f, 5f, 20f, 5f };

                    p8Head17.SetWidths(p8Head17F);


                    //-----------------
                    PdfPTable p8Head18 = new PdfPTable(3);
                    p8Head18.DefaultCell.Border = 0;
                    
                    p8Head18.WidthPercentage = 100;
                    p8Head18.HorizontalAlignment = Element.ALIGN_CENTER;

                    // Two picture panels weighted 49:2:49 with a borderless gutter between them.
                    // The left panel is for the device drawing and the right for the abstract
                    // drawing.
                    PdfPCell p8Head18Cell1 = new PdfPCell();

                    p8Head18Cell1.HorizontalAlignment = Element.ALIGN_CENTER;
                    string imageText = "";
                    // The caption 'PATENT IMAGE' and middle alignment apply only when
                    // displayDevice is set and the drawing has a non-empty imageURL. In every
                    // other case imageText stays empty, the cell aligns to the top, and the
                    // caption paragraph added next is blank.
                    if (pt1Object.p8Publication.displayDevice)
                    {
                        if (pt1Object.p8Publication.drawing != null)
                        {
                            if (pt1Object.p8Publication.drawing.imageURL != "")
                            {
                                p8Head18Cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                                imageText = "PATENT IMAGE";
                            }
                            else
                            {
                                p8Head18Cell1.VerticalAlignment = Element.ALIGN_TOP;
                            }
                        }
                        else
                        {
                            p8Head18Cell1.VerticalAlignment = Element.ALIGN_TOP;
                        }
                    }
                    else
                    {
                        p8Head18Cell1.VerticalAlignment = Element.ALIGN_TOP;
                    }

                    Paragraph p8Head18Cell11 = new Paragraph(imageText, font8);
                    p8Head18Cell11.Alignment = Element.ALIGN_CENTER;

                    p8Head18Cell1.AddElement(p8Head18Cell11);
                    if (pt1Object.p8Publication.displayDevice)
                    {
                        if (pt1Object.p8Publication.drawing != null)
                        {
                            if (pt1Object.p8Publication.drawing.imageURL != "")
                            {
                                PdfPTable indvP8Head18Cell1PdfPTable = new PdfPTable(1);
                                indvP8Head18Cell1PdfPTable.DefaultCell.Border = 0;
                                indvP8Head18Cell1PdfPTable.HorizontalAlignment = Element.ALIGN_CENTER;

                                // Image.GetInstance loads the picture from the stored location. If
                                // it cannot be read, the exception ends the whole generation with
                                // an error response.
                                iTextSharp.text.Image imgB = iTextSharp.text.Image.GetInstance(pt1Object.p8Publication.drawing.imageURL);
                                imgB.Border = 0;
                                int imgWidthTemp = pt1Object.p8Publication.drawing.imageWidth;
                                int imgHeightTemp = pt1Object.p8Publication.drawing.imageHeight;
                                float newImgWidth = 0;
                                float newImgHeight = 0;
                                // Scales to fit either 200 points wide or 160 points tall, keeping
                                // the aspect ratio taken from the stored imageWidth and
                                // imageHeight rather than from the loaded image. For example, 800
                                // by 400 gives 200 by 100, 300 by 600 gives 80 by 160, and any
                                // square gives 160 by 160. If either stored size is zero or
                                // negative, both values stay 0 when passed to ScaleAbsolute.
                                if ((imgWidthTemp > 0) && (imgHeightTemp > 0))
                                {
                                    if (imgWidthTemp > imgHeightTemp)
                                    {
                                        newImgWidth = 200;
                                        // The float literal makes the product a float before
                                        // dividing, so 200f * 400 / 800 gives exactly 100 with no
                                        // integer truncation.
                                        newImgHeight = 200f * imgHeightTemp / imgWidthTemp;
                                    }
                                    else if (imgWidthTemp < imgHeightTemp)
                                    {
                                        newImgHeight = 160;
                                        newImgWidth = 160f * imgWidthTemp / imgHeightTemp;
                                    }
                                    else
                                    {
                                        newImgHeight = 160;
                                        newImgWidth = 160;
                                    }
                                }
                                imgB.ScaleAbsolute(newImgWidth, newImgHeight);
                                // The image goes into a borderless cell of a one-cell nested table
                                // that is centred inside the panel.
                                PdfPCell imgCell = new PdfPCell(imgB);
                                imgCell.Border = 0;
                                indvP8Head18Cell1PdfPTable.AddCell(imgCell);
                                p8Head18Cell1.AddElement(indvP8Head18Cell1PdfPTable);
                            }
                            else
                            {
                                // Flag set but empty URL: the caption stays empty, and a large
                                // MISSING PICTURE notice follows it inside the same cell.
                                Paragraph p8Head18Cell12 = new Paragraph("MISSING PICTURE", font20);
                                p8Head18Cell12.Alignment = Element.ALIGN_CENTER;
                                p8Head18Cell1.AddElement(p8Head18Cell12);
                            }
                        }
                        else
                        {
                            // Flag set but no drawing object: the cell is replaced by a fresh one
                            // that is 110 points tall, with MISSING PICTURE framed by blank lines.
                            // The caption paragraph and alignment set earlier belonged to the
                            // discarded cell.
                            p8Head18Cell1 = new PdfPCell();

                            p8Head18Cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                            p8Head18Cell1.HorizontalAlignment = Element.ALIGN_CENTER;
                            p8Head18Cell1.FixedHeight = 110f;


                            p8Head18Cell1.AddElement(new Paragraph(" "));
                            p8Head18Cell1.AddElement(new Paragraph(" "));
                            p8Head18Cell1.AddElement(new Paragraph("MISSING PICTURE", font20));
                            p8Head18Cell1.AddElement(new Paragraph(" "));
                            p8Head18Cell1.AddElement(new Paragraph(" "));
                        }
                    }

                    // Borderless 2-unit gutter between the two picture panels.
                    PdfPCell p8Head18Cell2 = new PdfPCell();
                    p8Head18Cell2.Border = 0;
                    p8Head18Cell2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    p8Head18Cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                    p8Head18Cell2.AddElement(new Paragraph(" "));

                    PdfPCell p8Head18Cell3 = new PdfPCell();
                    p8Head18Cell3.HorizontalAlignment = Element.ALIGN_CENTER;
                    imageText = "";
                    // The right panel repeats the left panel's rules for the abstract drawing,
                    // driven by displayAbstractDevice and abstractDrawing, with the caption
                    // 'ABSTRACT AS IMAGE'. imageText is reset first so the left caption cannot
                    // carry over.
                    if (pt1Object.p8Publication.displayAbstractDevice)
                    {
                        if (pt1Object.p8Publication.abstractDrawing != null)
                        {
                            if (pt1Object.p8Publication.abstractDrawing.imageURL != "")
                            {
                                p8Head18Cell3.VerticalAlignment = Element.ALIGN_MIDDLE;
                                imageText = "ABSTRACT AS IMAGE";
                            }
                            else
                            {
                                p8Head18Cell3.VerticalAlignment = Element.ALIGN_TOP;
                            }
                        }
                        else
                        {
                            p8Head18Cell3.VerticalAlignment = Element.ALIGN_TOP;
                        }
                    }
                    else
                    {
                        p8Head18Cell3.VerticalAlignment = Element.ALIGN_TOP;
                    }

                    Paragraph p8Head18Cell31 = new Paragraph(imageText, font8);
                    p8Head18Cell31.Alignment = Element.ALIGN_CENTER;

                    p8Head18Cell3.AddElement(p8Head18Cell31);
                    if (pt1Object.p8Publication.displayAbstractDevice)
                    {
                        if (pt1Object.p8Publication.abstractDrawing != null)
                        {
                            if (pt1Object.p8Publication.abstractDrawing.imageURL != "")
                            {
                                PdfPTable indvP8Head18Cell3PdfPTable = new PdfPTable(1);
                                indvP8Head18Cell3PdfPTable.DefaultCell.Border = 0;
                                indvP8Head18Cell3PdfPTable.HorizontalAlignment = Element.ALIGN_CENTER;

                                iTextSharp.text.Image imgC = iTextSharp.text.Image.GetInstance(pt1Object.p8Publication.abstractDrawing.imageURL);
                                imgC.Border = 0;
                                int imgWidthTemp = pt1Object.p8Publication.abstractDrawing.imageWidth;
                                int imgHeightTemp = pt1Object.p8Publication.abstractDrawing.imageHeight;
                                float newImgWidth = 0;
                                float newImgHeight = 0;
                                // Same 200-wide or 160-tall fit as the device drawing, again using
                                // the stored dimensions.
                                if ((imgWidthTemp > 0) && (imgHeightTemp > 0))
                                {
                                    if (imgWidthTemp > imgHeightTemp)
                                    {
                                        newImgWidth = 200;
                                        newImgHeight = 200f * imgHeightTemp / imgWidthTemp;
                                    }
                                    else if (imgWidthTemp < imgHeightTemp)
                                    {
                                        newImgHeight = 160;
                                        newImgWidth = 160f * imgWidthTemp / imgHeightTemp;
                                    }
                                    else
                                    {
                                        newImgHeight = 160;
                                        newImgWidth = 160;
                                    }
                                }
                                imgC.ScaleAbsolute(newImgWidth, newImgHeight);
                                PdfPCell imgCell = new PdfPCell(imgC);
                                imgCell.Border = 0;
                                indvP8Head18Cell3PdfPTable.AddCell(imgCell);
                                p8Head18Cell3.AddElement(indvP8Head18Cell3PdfPTable);
                            }
                            else
                            {
                                Paragraph p8Head18Cell32 = new Paragraph("MISSING PICTURE", font20);
                                p8Head18Cell32.Alignment = Element.ALIGN_CENTER;
                                p8Head18Cell3.AddElement(p8Head18Cell32);
                            }
                        }
                        else
                        {
                            p8Head18Cell3 = new PdfPCell();

                            p8Head18Cell3.VerticalAlignment = Element.ALIGN_MIDDLE;
                            p8Head18Cell3.HorizontalAlignment = Element.ALIGN_CENTER;
                            p8Head18Cell3.FixedHeight = 110f;


                            p8Head18Cell3.AddElement(new Paragraph(" "));
                            p8Head18Cell3.AddElement(new Paragraph(" "));
                            p8Head18Cell3.AddElement(new Paragraph("MISSING PICTURE", font20));
                            p8Head18Cell3.AddElement(new Paragraph(" "));
                            p8Head18Cell3.AddElement(new Paragraph(" "));
                        }
                    }

                    p8Head18.AddCell(p8Head18Cell1);
                    p8Head18.AddCell(p8Head18Cell2);
                    p8Head18.AddCell(p8Head18Cell3);
                    float[] p8Head18F = new float[] { 49f, 2f, 49f };

                    p8Head18.SetWidths(p8Head18F);

                    // The P8 tables are added here in page order, with 8pt blank paragraphs
                    // between groups. The order is set by this sequence, not by the table numbers:
                    // the title caption p8Head21 comes before the title row p8Head15.
                    pdfDoc.Add(p8Head1);
                    pdfDoc.Add(new Paragraph(" ", font8));
                    pdfDoc.Add(p8Head2);
                    pdfDoc.Add(p8Head3);
                    pdfDoc.Add(new Paragraph(" ", font8));
                    pdfDoc.Add(p8Head4);
                    pdfDoc.Add(p8Head5);
                    pdfDoc.Add(new Paragraph(" ", font8));
                    pdfDoc.Add(p8Head6);
                    pdfDoc.Add(p8Head8);
                    pdfDoc.Add(new Paragraph(" ", font8));
                    pdfDoc.Add(p8Head10);
                    pdfDoc.Add(p8Head11);
                    pdfDoc.Add(new Paragraph(" ", font8));
                    pdfDoc.Add(p8Head12);
                    pdfDoc.Add(p8Head13);
                    pdfDoc.Add(p8Head14);
                    pdfDoc.Add(new Paragraph(" ", font8));
                    pdfDoc.Add(p8Head21);
                    pdfDoc.Add(p8Head15);
                    pdfDoc.Add(new Paragraph(" ", font8));
                    pdfDoc.Add(p8Head17);
                    pdfDoc.Add(new Paragraph(" ", font8));
                    pdfDoc.Add(p8Head18);
                }

                // Closing finishes the pages and, through the writer, closes the draft file
                // stream. The reader below needs the complete draft, so this must come first, and
                // nothing can be added to pdfDoc afterwards.
                pdfDoc.Close();

                // Create a reader for the input document
                PdfReader reader = new PdfReader(fileSaveLocation + lPDFFileName + "T.pdf");
                // Create a stream for the output document  
                FileStream os = new FileStream(fileSaveLocation + lPDFFileName + ".pdf", FileMode.Create);
                // Create a stamper 
                PdfStamper stamper = new PdfStamper(reader, os);
                // Loop over the pages and add a watermark to each
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    // Uses the page size with rotation, so the centre is right for rotated pages
                    // too. For an A4 portrait page of 595 by 842 points, the text anchor falls at
                    // 347.5, 371: 50 points right of and 50 points below the centre.
                    Rectangle pageRect = reader.GetPageSizeWithRotation(i);
                    // Get the ContentByte object
                    PdfContentByte cb = stamper.GetUnderContent(i);
                    // Built-in Helvetica Bold at 60pt, not embedded, like the standard fonts used
                    // for the page text. A font object is requested for every page in the loop.
                    cb.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, BaseFont.NOT_EMBEDDED), 60);
                    // Create a graphics state and set the FillOpacity
                    PdfGState state = new PdfGState();
                    // 30% fill opacity keeps the watermark faint. Because it is drawn as
                    // under-content, it sits beneath the page's own text and boxes.
                    state.FillOpacity = 0.3f;
                    // Set the graphics state    
                    cb.SetGState(state);
                    // Set the color of the text
                    cb.SetColorFill(BaseColor.GRAY);
                    // Start writing text          
                    cb.BeginText();
                    // The text is centred on the anchor and rotated 45 degrees counter-clockwise,
                    // so it runs diagonally up across the page.
                    cb.ShowTextAligned(Element.ALIGN_CENTER, "CLIENT GENERATED", pageRect.Width / 2 + 50, pageRect.Height / 2 - 50, 45);
                    // Stop writing text   
                    cb.EndText();
                }
                //Close the stamper              
                stamper.Close();
                // The stamper is closed first so the watermarked file is fully written. Then the
                // output stream and the reader are closed.
                os.Close();
                reader.Close();

                // The draft is removed only after the reader has been closed. If any earlier step
                // threw, control jumps to the catch and this delete does not run.
                File.Delete(fileSaveLocation + lPDFFileName + "T.pdf");

                // documentURL holds the file-system path of the watermarked file, built from the
                // setting and the base name, not a web address.
                genResponse.documentURL = fileSaveLocation + lPDFFileName + ".pdf";
                genResponse.noError = true;

            }

           
            catch (Exception ex)
            {
                // Every failure inside the try block lands here, whether from layout, image
                // loading, file access or stamping. The exception text is passed back, and the
                // path is cleared so a caller cannot pick up the path of a file that was never
                // completed.
                genResponse.noError = false;
                genResponse.errorMessage = ex.Message;
                genResponse.documentURL = "";
            }

            // A single return for both outcomes. Callers tell success from failure by noError,
            // because the method does not rethrow the exceptions it caught.
            return genResponse;
        }
    }
}
