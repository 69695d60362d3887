/*
 * Describes the XML layout of a command list. The CommandCollection root holds a
 * command_definitions array, and each command_definition item inside it maps to five string
 * fields. Every value stays as a string and nothing here parses numbers.
 */
using System;
using System.Xml.Serialization;

namespace NetworkTransferClass.ConsoleView
{
    [Serializable]
    public class command_definition
    {
        [XmlElement("c_source")]
        public string c_source { get; set; }
    
        [XmlElement("c_destination")]
        public string c_destination { get; set; }
   
        [XmlElement("c_8th_bit")]
        public string c_8th_bit { get; set; }
      
        [XmlElement("c_length")]
        public string c_length { get; set; }

        [XmlElement("c_Info")]
        public string c_Info { get; set; }
    }

    [Serializable]
    [XmlRoot("CommandCollection")]
    public class CommandCollection
    {
        [XmlArray("command_definitions")]
        [XmlArrayItem("command_definition", typeof(command_definition))]
        public command_definition[] command_definition { get; set; }
    }

}
