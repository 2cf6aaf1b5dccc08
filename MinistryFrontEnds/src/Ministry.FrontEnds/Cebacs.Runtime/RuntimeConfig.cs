/*
 * Holds the runtime's backend settings as two strings, the backend type name and the backend
 * config file name, marked as XML attributes so an XML serializer reads and writes them as
 * attributes of one element.
 */
using System.Xml;
using System.Xml.Serialization;

using EvriRa.Cfi.ArrayCfi;

using EvriRa;
using EvriRa.Cfi;
using EvriRa.Utils.Cfi;
using EvriRa.Runtime;
using EvriRa.Backend;
using EvriRa.Efi;
using EvriRa.Data;
using EvriRa.Data.Arrays;
using EvriRa.Utils;

namespace EvriRa.Runtime
{
    public sealed class RuntimeConfig : IRuntimeConfig
    {
        //XML Member.
        private string bbackendTypeName;
        [XmlAttribute]
        public string backendTypeName
        {
            get 
            {
                // Locking on the instance makes reads and writes of this name wait for each other
                // across threads.
                lock (this) 
                {
                    return bbackendTypeName;
                }
            }
            set 
            { 
                lock (this) 
                {
                    bbackendTypeName = value;
                }
            }
        }

        //Xml Member.
        private string bbackendConfigFileName;
        [XmlAttribute]
        public string backendConfigFileName
        {
            // Unlike backendTypeName, this property reads and writes its field without taking a
            // lock.
            get { return bbackendConfigFileName; }
            set { bbackendConfigFileName = value; }
        }
    }
}
