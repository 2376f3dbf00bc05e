using System;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Web;

namespace TorteVik.Classes
{
    public partial class CreatePT1PDF
    {
        CommonModules cm = new CommonModules();


        /// <summary>
        /// Method to facilitate the use of CUBA transaction codes in the Transaction Remarks
        /// </summary>
        private string GetP4Description(string transCode)
        {
            string p4Desc = "";

            // Matching ignores case because the code is upper-cased first. A null code throws
            // here, and any code not listed returns an empty string.
            switch (transCode.ToUpper())
            {
                case "EOT":	//Request for delay of acceptance
                    p4Desc = "P4 - Request for delay of acceptance";
                    break;
                case "ANT":	//Request for ante-dating
                    p4Desc = "P4 - Request for ante-dating";
                    break;
                case "ETP":	//Request for an extension of time when claiming priority
                    p4Desc = "P4 - Request for an extension of time when claiming priority";
                    break;
                case "EXA":	//Request for expedited acceptance
                    p4Desc = "P4 - Request for expedited acceptance";
                    break;
                case "ACP":	//Application to claim priority
                    p4Desc = "P4 - Application to claim priority";
                    break;
                case "PTD":	//Post-dating of application
                    p4Desc = "P4 - Post-dating of application";
                    break;
                case "AMA":	//Request to amend or to lodge a fresh application
                    p4Desc = "P4 - Request to amend or to lodge a fresh application";
                    break;
                case "CCP":	//Request to change of complete specification into a provisional specification
                    p4Desc = "P4 - Request to change of complete specification into a provisional specification";
                    break;
                case "ARV":	//Application for revocation of independent patent and granting of patent of addition as independent patent
                    p4Desc = "P4 - Application for revocation of independent patent and granting of patent of addition as independent patent";
                    break;
                case "AEP":	//Application to extend period for publication of acceptance
                    p4Desc = "P4 - Application to extend period for publication of acceptance";
                    break;
                case "OTH":	//Other requests not specified
                    p4Desc = "P4 - Other requests not specified";
                    break;

                case "EOT18":	//Request for delay of acceptance
                    p4Desc = "P4 - Request for delay of acceptance by period up to 18 months.";
                    break;
                case "EOT21":	//Request for delay of acceptance
                    p4Desc = "P4 - Request for delay of acceptance by period up to 21 months.";
                    break;
                case "ANT18":	//Request for ante-dating
                    p4Desc = "P4 - Request for ante-dating by period up to 18 months or more.";
                    break;
                case "ANT21":	//Request for ante-dating
                    p4Desc = "P4 - Request for ante-dating by period up to 18 months or more.";
                    break;
                case "ETP18":	//Request for an extension of time when claiming priority
                    p4Desc = "P4 - Request for an extension of time of up to 18 months when claiming priority";
                    break;
                case "ETP21":	//Request for an extension of time when claiming priority
                    p4Desc = "P4 - Request for an extension of time of up to 21 months when claiming priority";
                    break;
            }
            return p4Desc;
        }

        /// <summary>
        /// Returns true for dates on or after 1905-01-01, the boundary day itself included. Earlier
        /// dates return false so they are not displayed. DateTime.Parse uses the current culture
        /// and throws on null or unparsable text, so callers must pass a parseable date string.
        /// </summary>
        private bool ValidDisplayDate(string inputDateString)
        {
            bool validDBDate = false;

            //Compare input date with 1905-01-01
            if (DateTime.Parse(inputDateString) < DateTime.Parse("1905-01-01"))
                validDBDate = false;
            else
                validDBDate = true;

            return validDBDate;
        }

        /// <summary>
        /// Returns true only when the priority claim with the earliest date has country "za", in
        /// any letter case.
        /// </summary>
        private bool CheckIfZAPriority(PriorityObject[] priority)
        {
            //Check if the earliest priority claim is in ZA
            bool ZAPriority = false;

            PriorityObject p = new PriorityObject();

            // With a null or empty array, p stays a new PriorityObject, and the result then rests
            // on the country check below.
            if (priority != null)
            {
                if (priority.Length > 1)
                {
                    p = priority[0];

                    // The strict comparison keeps the first of several claims that share the
                    // earliest date. For example, claims dated 2010-03-01, 2009-05-01 and
                    // 2009-05-01 pick the second one. Index 0 compares with itself harmlessly.
                    // Every priorityDate must parse, or DateTime.Parse throws.
                    for (int x = 0; x < priority.Length; x++)
                    {
                        if (DateTime.Parse(p.priorityDate) > DateTime.Parse(priority[x].priorityDate))
                        {
                            p = priority[x];
                        }
                    }
                }
                else if (priority.Length == 1)
                {
                    p = priority[0];
                }
            }

            // The null check guards the ToLower call when a claim carries no country.
            if (p.priorityCountry != null && p.priorityCountry.ToLower() == "za")
            {
                ZAPriority = true;
            }

            return ZAPriority;
        }
    }
}
