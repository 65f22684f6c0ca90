/*
 * Defines parameter sets that serialize to XML: a base class with an option string, input PDF file
 * and result file, and two subclasses that add either text-insertion fields or image-output
 * fields. Each subclass has its own root element name, and the elements use the lowercase names
 * given in the attributes rather than the property names.
 */
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Setting
{
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("PdfBoxWrapperSetting")]
    public class PdfBoxWrapperSetting
    {
        public PdfBoxWrapperSetting(){}

        [System.Xml.Serialization.XmlElementAttribute("option")]
        public string Option
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("inputpdffile")]
        public string Inputpdffile
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("resultFile")]
        public string ResultFile
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Inherits the option, inputpdffile and resultFile elements, which XmlSerializer writes before
    /// this class's own elements.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("PdfBoxWrapperInserSetting")]
    public class PdfBoxWrapperInserSetting: PdfBoxWrapperSetting
    {
        public PdfBoxWrapperInserSetting() { }

        [System.Xml.Serialization.XmlElementAttribute("outputpdffile")]
        public string Outputpdffile
        {
            get;
            set;
        }

        /// <summary>
        /// Each entry is written as its own insertstringlist element with no enclosing wrapper; the
        /// list is null until assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("insertstringlist")]
        public List<InsertString2Pdf> InsertStringList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("fontfile")]
        public string FontFile
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("fontname")]
        public string FontName
        {
            get;
            set;
        }
    }

    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("PdfBoxWrapperCreateSetting")]
    public class PdfBoxWrapperCreateSetting : PdfBoxWrapperSetting
    {
        public PdfBoxWrapperCreateSetting() { }

        /// <summary>
        /// Written as a plain number in the imagedpi element; it is 0 when not set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("imagedpi")]
        public double Imagedpi
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("outputimagefile")]
        public string Outputimagefile
        {
            get;
            set;
        }
    }
}
