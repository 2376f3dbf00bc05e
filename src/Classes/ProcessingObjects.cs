/*
 * Holds a nested type for one entry of a document list: a sort-order string and a description
 * string, both starting empty.
 */
using System;
using System.ServiceModel;

namespace TorteVik.Classes
{
    public class ProcessingObjects
    {
        public ProcessingObjects()
        {

        }
        public class AccompaningDocListObject
        {
            public String listSortOrder = String.Empty;
            public String listDescription = String.Empty;

            public AccompaningDocListObject() { }

        }
        
    }
}
