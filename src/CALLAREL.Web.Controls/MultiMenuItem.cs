/*
 * Holds the settings of one entry in a menu group and moves them to and from XML attributes. Most
 * members are plain properties over private fields. Each constructor sets the same defaults: empty
 * strings, -1 for sizes, and fixed values for the enums and flags. Serialize opens one element and
 * writes an attribute only for a property that differs from its default. DeserializeMenuItem walks
 * the attributes of such an element and hands each one to setProperty, which parses the value and
 * sets the matching property on a given item. Both sides get attribute names from getNodeText, so
 * a reader must use the same compress setting as the writer, or no name will match and every
 * attribute is skipped.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.XPath;
using System.Drawing.Design;


namespace CALLAREL.Web.Controls
{
    /// <summary>
	/// A single item of a menu group.
	/// </summary>
	public class MultiMenuItem
	{
        /// <summary>
        /// Child group opened from this item. It is null until CreateMenuGroup or the SubMenuGroup
        /// setter assigns one. Serialize writes only this item's own attributes, so no part of the
        /// child group appears in its output.
        /// </summary>
        private MultiMenuGroup    subMenuGroup;
        /// <summary>
        /// Group that contains this item, reachable only inside the assembly through
        /// ParentMenuGroup. Outside that setter, this class only ever assigns null to it, in the
        /// constructors, and Serialize does not write it.
        /// </summary>
        private MultiMenuGroup    parentMenuGroup;
        /// <summary>
        /// Identifier shared by the public, read-only Id and the internal, settable ID_internal, so
        /// outside code can read it but only assembly code can change it. It starts empty and is
        /// not part of the XML attributes.
        /// </summary>
        private string            id;
        /// <summary>
        /// Free caller data for the item. Serialize writes it as TG only when it is not empty, and
        /// setProperty stores the attribute text back unchanged.
        /// </summary>
        private string            tag;
        private string            url;
        /// <summary>
        /// The five class-name fields hold one CSS class per visual state: normal, mouse over,
        /// selected, selected with mouse over, and disabled. Each starts as an empty string and is
        /// written only when non-empty, so an empty class and one never set look the same in the
        /// XML.
        /// </summary>
        private string            cssClass; 
        private string            cssClassOver;
        private string            cssClassSelected; 
        private string            cssClassSelectedOver; 
        private string            cssClassDisabled; 
        private string            text;
        private string            toolTip;
        /// <summary>
        /// Left icon paths follow the same five-state pattern as the CSS classes and add alt text,
        /// width and height. The right icon fields below repeat the pattern. An empty string means
        /// the path is not set, and Serialize skips it.
        /// </summary>
        private string            leftIcon; 
        private string            leftIconOver; 
        private string            leftIconSelected;
        private string            leftIconSelectedOver;
        private string            leftIconDisabled;
        private string            leftIconAltText; 
        private string            rightIcon; 
        private string            rightIconOver; 
        private string            rightIconSelected;
        private string            rightIconSelectedOver;
        private string            rightIconDisabled;
        private string            rightIconAltText; 
        /// <summary>
        /// The main image has four states, with no disabled variant unlike the two icons. It also
        /// has its own alt text, width and height, and each value is written only when set.
        /// </summary>
        private string            image; 
        private string            imageOver; 
        private string            imageSelected; 
        private string            imageSelectedOver; 
        private string            imageAltText; 
        /// <summary>
        /// Client script text for a click. It is stored exactly as given and emitted as the CC
        /// attribute when non-empty. The XML writer escapes it as an ordinary attribute value.
        /// </summary>
        private string            onClickClientCode;
        /// <summary>
        /// Starts as AccessKeyType.None, the one value Serialize treats as absent. Any other value
        /// is written as its enum member name and read back with a case-insensitive Enum.Parse.
        /// </summary>
        private AccessKeyType         accessKey;
        /// <summary>
        /// Starts as Alt, and Alt is exactly the value Serialize omits. When XML lacks the AM
        /// attribute, setProperty never touches this field, so the item keeps whatever value it
        /// already held. That value is Alt only if the target item still has its constructor
        /// default.
        /// </summary>
        private AccessKeyModifierType accessKeyModifier;
        /// <summary>
        /// Sizes use -1 as the not-set value: every constructor starts them at -1, and Serialize
        /// writes a size only when it is greater than -1. A size of 0 is therefore written, while
        /// any negative size is dropped. For example, Width = -5 serializes to nothing, and a fresh
        /// item read from that XML keeps Width at -1.
        /// </summary>
        private int               width;
        private int               height; 
        private int               leftIconWidth; 
        private int               leftIconHeight;
        private int               rightIconWidth; 
        private int               rightIconHeight;
        private int               imageHeight;
        private int               imageWidth;
        /// <summary>
        /// Tab order value, reachable only inside the assembly. It starts at -1, and neither
        /// Serialize nor setProperty touches it.
        /// </summary>
        private int               tabIndex;
        /// <summary>
        /// The five flags have fixed defaults: IsDivider false, PostBack true, Selected false,
        /// Enabled true, Visible true. Serialize writes a flag only when it differs from that
        /// default. So in the XML a flag is either missing or carries the non-default value,
        /// written as True or False.
        /// </summary>
        private bool              isDivider;
        /// <summary>
        /// Defaults to true. It is serialized as P only when false and read back through ParseFlag,
        /// which accepts False, 0 and the like.
        /// </summary>
        private bool              postBack;
        private bool              selected;
        /// <summary>
        /// Defaults to true and is written as E only when false. setProperty reads it back with
        /// ParseFlag.
        /// </summary>
        private bool              enabled; 
        private bool              visible;
        /// <summary>
        /// Table of 43 rows, each pairing a long name in column 0 with a short code in column 1.
        /// Row 0 names the element itself, and the other 42 rows name the attributes. getNodeText
        /// reads the table. Because each constructor builds its own copy, every item carries a
        /// separate array.
        /// </summary>
        private string[,]         serializationMap; 


        /// <summary>
        /// Default constructor.
        /// </summary>
		public MultiMenuItem()
		{
            // All four constructors repeat this same block of defaults. A changed default must be
            // made in each of them and matched in the default tests in Serialize, because
            // Serialize decides what to omit by comparing against these exact values.
            subMenuGroup           = null;
            parentMenuGroup        = null;
            id                     = String.Empty;
            tag                    = String.Empty;
            url                    = String.Empty;
            cssClass               = String.Empty; 
            cssClassOver           = String.Empty;
            cssClassSelected       = String.Empty; 
            cssClassSelectedOver   = String.Empty; 
            cssClassDisabled       = String.Empty; 
            text                   = String.Empty;
            toolTip                = String.Empty;
            leftIcon               = String.Empty; 
            leftIconOver           = String.Empty; 
            leftIconSelected       = String.Empty;
            leftIconSelectedOver   = String.Empty;
            leftIconDisabled       = String.Empty;
            leftIconAltText        = String.Empty;
            rightIcon              = String.Empty; 
            rightIconOver          = String.Empty; 
            rightIconSelected      = String.Empty;
            rightIconSelectedOver  = String.Empty;
            rightIconDisabled      = String.Empty;
            rightIconAltText       = String.Empty; 
            image                  = String.Empty; 
            imageOver              = String.Empty; 
            imageSelected          = String.Empty; 
            imageSelectedOver      = String.Empty; 
            imageAltText           = String.Empty; 
            onClickClientCode      = String.Empty;
            accessKey              = AccessKeyType.None;
            accessKeyModifier      = AccessKeyModifierType.Alt;
            width                  = -1;
            height                 = -1;
            leftIconWidth          = -1;
            leftIconHeight         = -1;
            rightIconWidth         = -1;
            rightIconHeight        = -1;
            imageHeight            = -1;
            imageWidth             = -1;
            tabIndex               = -1;
            isDivider              = false;
            // PostBack starts true, unlike the other flags except Enabled and Visible. This is why
            // Serialize tests PostBack with != true rather than == true.
            postBack               = true;
            selected               = false;
            enabled                = true;
            visible                = true;
            // Short codes in column 1 must stay unique and must match the literal codes used in
            // Serialize and setProperty, because getNodeText returns the first row whose code
            // equals the one asked for. A code with no row comes back unchanged, so in full-name
            // mode it would be written under its short code.
            serializationMap       = new string[43,2] { { "MultiMenu",                 "MI"}, 
                                                        { "IsDivider",                  "D" },
                                                        { "Width",                      "W" },
                                                        { "Height",                     "H"},
                                                        { "Text",                       "T"},
                                                        { "ToolTip",                    "TT"},
                                                        { "Url",                        "U"},
                                                        { "AccessKey",                  "A"},
                                                        { "AccessKeyModifier",          "AM"},
                                                        { "PostBack",                   "P"},
                                                        { "CssClass",                   "C"},
                                                        { "CssClassOver",               "CO"},
                                                        { "CssClassSelected",           "CS"},
                                                        { "CssClassSelectedOver",       "CSO"},
                                                        { "CssClassDisabled",           "CD"},
                                                        { "Image",                      "I"},
                                                        { "ImageOver",                  "IO"},
                                                        { "ImageSelected",              "IS"},
                                                        { "ImageSelectedOver",          "ISO"},
                                                        { "ImageAltText",               "IA"},
                                                        { "ImageWidth",                 "IW"},
                                                        { "ImageHeight",                "IH"},
                                                        { "LeftIcon",                   "LI"},
                                                        { "LeftIconOver",               "LIO"},
                                                        { "LeftIconSelected",           "LIS"},
                                                        { "LeftIconSelectedOver",       "LISO"},
                                                        { "LeftIconDisabled",           "LID"},
                                                        { "LeftIconAltText",            "LIA"},
                                                        { "LeftIconWidth",              "LIW"},
                                                        { "LeftIconHeight",             "LIH"},
                                                        { "RightIcon",                  "RI"},
                                                        { "RightIconOver",              "RIO"},
                                                        { "RightIconSelected",          "RIS"},
                                                        { "RightIconSelectedOver",      "RISO"},
                                                        { "RightIconDisabled",          "RID"},
                                                        { "RightIconAltText",           "RIA"},
                                                        { "RightIconWidth",             "RIW"},
                                                        { "RightIconHeight",            "RIH"},
                                                        { "Tag",                        "TG"},
                                                        { "Selected",                   "S"},
                                                        { "Enabled",                    "E"},
                                                        { "Visible",                    "V"},
                                                        { "OnClickClientCode",          "CC"}};
		}

        /// <summary>
        /// Constructor with text.
        /// </summary>
		public MultiMenuItem(string text)
        {
            // Same defaults as the parameterless constructor. The text argument is applied
            // afterwards through the Text property.
            subMenuGroup           = null;
            parentMenuGroup        = null;
            id                     = String.Empty;
            tag                    = String.Empty;
            url                    = String.Empty;
            cssClass               = String.Empty; 
            cssClassOver           = String.Empty;
            cssClassSelected       = String.Empty; 
            cssClassSelectedOver   = String.Empty; 
            cssClassDisabled       = String.Empty; 
            // The field is cleared here and overwritten by Text = text at the end. A null argument
            // therefore leaves Text null rather than empty, and Serialize would then throw when it
            // reads Text.Length.
            this.text              = String.Empty;
            toolTip                = String.Empty;
            leftIcon               = String.Empty; 
            leftIconOver           = String.Empty; 
            leftIconSelected       = String.Empty;
            leftIconSelectedOver   = String.Empty;
            leftIconDisabled       = String.Empty;
            leftIconAltText        = String.Empty;
            rightIcon              = String.Empty; 
            rightIconOver          = String.Empty; 
            rightIconSelected      = String.Empty;
            rightIconSelectedOver  = String.Empty;
            rightIconDisabled      = String.Empty;
            rightIconAltText       = String.Empty; 
            image                  = String.Empty; 
            imageOver              = String.Empty; 
            imageSelected          = String.Empty; 
            imageSelectedOver      = String.Empty; 
            imageAltText           = String.Empty; 
            onClickClientCode      = String.Empty;
            accessKey              = AccessKeyType.None;
            accessKeyModifier      = AccessKeyModifierType.Alt;
            width                  = -1;
            height                 = -1;
            leftIconWidth          = -1;
            leftIconHeight         = -1;
            rightIconWidth         = -1;
            rightIconHeight        = -1;
            imageHeight            = -1;
            imageWidth             = -1;
            tabIndex               = -1;
            isDivider              = false;
            postBack               = true;
            selected               = false;
            enabled                = true;
            visible                = true;
            // Each instance builds its own copy of the name table. The rows match those in the
            // other constructors and must be kept identical to them, or the long names written by
            // one item would not be found by another.
            serializationMap       = new string[43,2] { { "MultiMenu",                 "MI"}, 
                { "IsDivider",                  "D" },
                { "Width",                      "W" },
                { "Height",                     "H"},
                { "Text",                       "T"},
                { "ToolTip",                    "TT"},
                { "Url",                        "U"},
                { "AccessKey",                  "A"},
                { "AccessKeyModifier",          "AM"},
                { "PostBack",                   "P"},
                { "CssClass",                   "C"},
                { "CssClassOver",               "CO"},
                { "CssClassSelected",           "CS"},
                { "CssClassSelectedOver",       "CSO"},
                { "CssClassDisabled",           "CD"},
                { "Image",                      "I"},
                { "ImageOver",                  "IO"},
                { "ImageSelected",              "IS"},
                { "ImageSelectedOver",          "ISO"},
                { "ImageAltText",               "IA"},
                { "ImageWidth",                 "IW"},
                { "ImageHeight",                "IH"},
                { "LeftIcon",                   "LI"},
                { "LeftIconOver",               "LIO"},
                { "LeftIconSelected",           "LIS"},
                { "LeftIconSelectedOver",       "LISO"},
                { "LeftIconDisabled",           "LID"},
                { "LeftIconAltText",            "LIA"},
                { "LeftIconWidth",              "LIW"},
                { "LeftIconHeight",             "LIH"},
                { "RightIcon",                  "RI"},
                { "RightIconOver",              "RIO"},
                { "RightIconSelected",          "RIS"},
                { "RightIconSelectedOver",      "RISO"},
                { "RightIconDisabled",          "RID"},
                { "RightIconAltText",           "RIA"},
                { "RightIconWidth",             "RIW"},
                { "RightIconHeight",            "RIH"},
                { "Tag",                        "TG"},
                { "Selected",                   "S"},
                { "Enabled",                    "E"},
                { "Visible",                    "V"},
                { "OnClickClientCode",          "CC"}};
            // set parameters
            Text = text;
        }

        /// <summary>
        /// Constructor with text and url.
        /// </summary>
		public MultiMenuItem(string text
                           , string url )
        {
            // The url parameter shadows the field, hence this.url in the defaults block. Text and
            // Url are applied from the arguments only after all defaults are set.
            subMenuGroup           = null;
            parentMenuGroup        = null;
            id                     = String.Empty;
            tag                    = String.Empty;
            this.url               = String.Empty;
            cssClass               = String.Empty; 
            cssClassOver           = String.Empty;
            cssClassSelected       = String.Empty; 
            cssClassSelectedOver   = String.Empty; 
            cssClassDisabled       = String.Empty; 
            this.text              = String.Empty;
            toolTip                = String.Empty;
            leftIcon               = String.Empty; 
            leftIconOver           = String.Empty; 
            leftIconSelected       = String.Empty;
            leftIconSelectedOver   = String.Empty;
            leftIconDisabled       = String.Empty;
            leftIconAltText        = String.Empty;
            rightIcon              = String.Empty; 
            rightIconOver          = String.Empty; 
            rightIconSelected      = String.Empty;
            rightIconSelectedOver  = String.Empty;
            rightIconDisabled      = String.Empty;
            rightIconAltText       = String.Empty; 
            image                  = String.Empty; 
            imageOver              = String.Empty; 
            imageSelected          = String.Empty; 
            imageSelectedOver      = String.Empty; 
            imageAltText           = String.Empty; 
            onClickClientCode      = String.Empty;
            accessKey              = AccessKeyType.None;
            accessKeyModifier      = AccessKeyModifierType.Alt;
            width                  = -1;
            height                 = -1;
            leftIconWidth          = -1;
            leftIconHeight         = -1;
            rightIconWidth         = -1;
            rightIconHeight        = -1;
            imageHeight            = -1;
            imageWidth             = -1;
            tabIndex               = -1;
            isDivider              = false;
            postBack               = true;
            selected               = false;
            enabled                = true;
            visible                = true;
            serializationMap       = new string[43,2] { { "MultiMenu",                 "MI"}, 
                { "IsDivider",                  "D" },
                { "Width",                      "W" },
                { "Height",                     "H"},
                { "Text",                       "T"},
                { "ToolTip",                    "TT"},
                { "Url",                        "U"},
                { "AccessKey",                  "A"},
                { "AccessKeyModifier",          "AM"},
                { "PostBack",                   "P"},
                { "CssClass",                   "C"},
                { "CssClassOver",               "CO"},
                { "CssClassSelected",           "CS"},
                { "CssClassSelectedOver",       "CSO"},
                { "CssClassDisabled",           "CD"},
                { "Image",                      "I"},
                { "ImageOver",                  "IO"},
                { "ImageSelected",              "IS"},
                { "ImageSelectedOver",          "ISO"},
                { "ImageAltText",               "IA"},
                { "ImageWidth",                 "IW"},
                { "ImageHeight",                "IH"},
                { "LeftIcon",                   "LI"},
                { "LeftIconOver",               "LIO"},
                { "LeftIconSelected",           "LIS"},
                { "LeftIconSelectedOver",       "LISO"},
                { "LeftIconDisabled",           "LID"},
                { "LeftIconAltText",            "LIA"},
                { "LeftIconWidth",              "LIW"},
                { "LeftIconHeight",             "LIH"},
                { "RightIcon",                  "RI"},
                { "RightIconOver",              "RIO"},
                { "RightIconSelected",          "RIS"},
                { "RightIconSelectedOver",      "RISO"},
                { "RightIconDisabled",          "RID"},
                { "RightIconAltText",           "RIA"},
                { "RightIconWidth",             "RIW"},
                { "RightIconHeight",            "RIH"},
                { "Tag",                        "TG"},
                { "Selected",                   "S"},
                { "Enabled",                    "E"},
                { "Visible",                    "V"},
                { "OnClickClientCode",          "CC"}};
            // set parameters
            Text = text;
            // Url is assigned as given. A null value here would make Serialize fail on Url.Length,
            // just as a null Text does.
            Url  = url;
        }

        /// <summary>
        /// Constructor with text, url and image.
        /// </summary>
		public MultiMenuItem(string text
                           , string url
                           , string image)
        {
            // Adds the image path to the two-argument form. Here this.image and this.url name the
            // fields because the parameters share their names.
            subMenuGroup           = null;
            parentMenuGroup        = null;
            id                     = String.Empty;
            tag                    = String.Empty;
            this.url               = String.Empty;
            cssClass               = String.Empty; 
            cssClassOver           = String.Empty;
            cssClassSelected       = String.Empty; 
            cssClassSelectedOver   = String.Empty; 
            cssClassDisabled       = String.Empty; 
            this.text              = String.Empty;
            toolTip                = String.Empty;
            leftIcon               = String.Empty; 
            leftIconOver           = String.Empty; 
            leftIconSelected       = String.Empty;
            leftIconSelectedOver   = String.Empty;
            leftIconDisabled       = String.Empty;
            leftIconAltText        = String.Empty;
            rightIcon              = String.Empty; 
            rightIconOver          = String.Empty; 
            rightIconSelected      = String.Empty;
            rightIconSelectedOver  = String.Empty;
            rightIconDisabled      = String.Empty;
            rightIconAltText       = String.Empty; 
            this.image             = String.Empty; 
            imageOver              = String.Empty; 
            imageSelected          = String.Empty; 
            imageSelectedOver      = String.Empty; 
            imageAltText           = String.Empty; 
            onClickClientCode      = String.Empty;
            accessKey              = AccessKeyType.None;
            accessKeyModifier      = AccessKeyModifierType.Alt;
            width                  = -1;
            height                 = -1;
            leftIconWidth          = -1;
            leftIconHeight         = -1;
            rightIconWidth         = -1;
            rightIconHeight        = -1;
            imageHeight            = -1;
            imageWidth             = -1;
            tabIndex               = -1;
            isDivider              = false;
            postBack               = true;
            selected               = false;
            enabled                = true;
            visible                = true;
            serializationMap       = new string[43,2] { { "MultiMenu",                 "MI"}, 
                                                        { "IsDivider",                  "D" },
                                                        { "Width",                      "W" },
                                                        { "Height",                     "H"},
                                                        { "Text",                       "T"},
                                                        { "ToolTip",                    "TT"},
                                                        { "Url",                        "U"},
                                                        { "AccessKey",                  "A"},
                                                        { "AccessKeyModifier",          "AM"},
                                                        { "PostBack",                   "P"},
                                                        { "CssClass",                   "C"},
                                                        { "CssClassOver",               "CO"},
                                                        { "CssClassSelected",           "CS"},
                                                        { "CssClassSelectedOver",       "CSO"},
                                                        { "CssClassDisabled",           "CD"},
                                                        { "Image",                      "I"},
                                                        { "ImageOver",                  "IO"},
                                                        { "ImageSelected",              "IS"},
                                                        { "ImageSelectedOver",          "ISO"},
                                                        { "ImageAltText",               "IA"},
                                                        { "ImageWidth",                 "IW"},
                                                        { "ImageHeight",                "IH"},
                                                        { "LeftIcon",                   "LI"},
                                                        { "LeftIconOver",               "LIO"},
                                                        { "LeftIconSelected",           "LIS"},
                                                        { "LeftIconSelectedOver",       "LISO"},
                                                        { "LeftIconDisabled",           "LID"},
                                                        { "LeftIconAltText",            "LIA"},
                                                        { "LeftIconWidth",              "LIW"},
                                                        { "LeftIconHeight",             "LIH"},
                                                        { "RightIcon",                  "RI"},
                                                        { "RightIconOver",              "RIO"},
                                                        { "RightIconSelected",          "RIS"},
                                                        { "RightIconSelectedOver",      "RISO"},
                                                        { "RightIconDisabled",          "RID"},
                                                        { "RightIconAltText",           "RIA"},
                                                        { "RightIconWidth",             "RIW"},
                                                        { "RightIconHeight",            "RIH"},
                                                        { "Tag",                        "TG"},
                                                        { "Selected",                   "S"},
                                                        { "Enabled",                    "E"},
                                                        { "Visible",                    "V"},
                                                        { "OnClickClientCode",          "CC"}};
            // set parameters
            Text     = text;
            Url      = url;
            // Only the base image is set. The over, selected and selected-over images stay empty
            // and are omitted on output.
            Image    = image;
        }

        /// <summary>
        /// Constructor with text, url, image and tag.
        /// </summary>
		public MultiMenuItem(string text
                           , string url
                           , string image
                           , string tag)
        {
            // Widest constructor: text, url, image and tag are applied in that order, after the
            // full defaults block.
            subMenuGroup           = null;
            parentMenuGroup        = null;
            id                     = String.Empty;
            this.tag               = String.Empty;
            this.url               = String.Empty;
            cssClass               = String.Empty; 
            cssClassOver           = String.Empty;
            cssClassSelected       = String.Empty; 
            cssClassSelectedOver   = String.Empty; 
            cssClassDisabled       = String.Empty; 
            this.text              = String.Empty;
            toolTip                = String.Empty;
            leftIcon               = String.Empty; 
            leftIconOver           = String.Empty; 
            leftIconSelected       = String.Empty;
            leftIconSelectedOver   = String.Empty;
            leftIconDisabled       = String.Empty;
            leftIconAltText        = String.Empty;
            rightIcon              = String.Empty; 
            rightIconOver          = String.Empty; 
            rightIconSelected      = String.Empty;
            rightIconSelectedOver  = String.Empty;
            rightIconDisabled      = String.Empty;
            rightIconAltText       = String.Empty; 
            this.image             = String.Empty; 
            imageOver              = String.Empty; 
            imageSelected          = String.Empty; 
            imageSelectedOver      = String.Empty; 
            imageAltText           = String.Empty; 
            onClickClientCode      = String.Empty;
            accessKey              = AccessKeyType.None;
            accessKeyModifier      = AccessKeyModifierType.Alt;
            width                  = -1;
            height                 = -1;
            leftIconWidth          = -1;
            leftIconHeight         = -1;
            rightIconWidth         = -1;
            rightIconHeight        = -1;
            imageHeight            = -1;
            imageWidth             = -1;
            tabIndex               = -1;
            isDivider              = false;
            postBack               = true;
            selected               = false;
            enabled                = true;
            visible                = true;
            serializationMap       = new string[43,2] { { "MultiMenu",                 "MI"}, 
                { "IsDivider",                  "D" },
                { "Width",                      "W" },
                { "Height",                     "H"},
                { "Text",                       "T"},
                { "ToolTip",                    "TT"},
                { "Url",                        "U"},
                { "AccessKey",                  "A"},
                { "AccessKeyModifier",          "AM"},
                { "PostBack",                   "P"},
                { "CssClass",                   "C"},
                { "CssClassOver",               "CO"},
                { "CssClassSelected",           "CS"},
                { "CssClassSelectedOver",       "CSO"},
                { "CssClassDisabled",           "CD"},
                { "Image",                      "I"},
                { "ImageOver",                  "IO"},
                { "ImageSelected",              "IS"},
                { "ImageSelectedOver",          "ISO"},
                { "ImageAltText",               "IA"},
                { "ImageWidth",                 "IW"},
                { "ImageHeight",                "IH"},
                { "LeftIcon",                   "LI"},
                { "LeftIconOver",               "LIO"},
                { "LeftIconSelected",           "LIS"},
                { "LeftIconSelectedOver",       "LISO"},
                { "LeftIconDisabled",           "LID"},
                { "LeftIconAltText",            "LIA"},
                { "LeftIconWidth",              "LIW"},
                { "LeftIconHeight",             "LIH"},
                { "RightIcon",                  "RI"},
                { "RightIconOver",              "RIO"},
                { "RightIconSelected",          "RIS"},
                { "RightIconSelectedOver",      "RISO"},
                { "RightIconDisabled",          "RID"},
                { "RightIconAltText",           "RIA"},
                { "RightIconWidth",             "RIW"},
                { "RightIconHeight",            "RIH"},
                { "Tag",                        "TG"},
                { "Selected",                   "S"},
                { "Enabled",                    "E"},
                { "Visible",                    "V"},
                { "OnClickClientCode",          "CC"}};
            // set parameters
            Text  = text;
            Url   = url;
            Image = image;
            // Tag is set last. A null tag makes Serialize throw at Tag.Length, which is the first
            // check it makes.
            Tag   = tag;
        }

        /// <summary>
        /// Sub menu group of this item.
        /// </summary>
        public MultiMenuGroup SubMenuGroup
        {
            get              
            {
                return subMenuGroup;
            }
            // This setter only stores the group. Unlike CreateMenuGroup, it does not set the
            // group's ParentMenuItem, so a caller attaching a group this way must link it back
            // separately.
            set         
            {
                subMenuGroup              = value;
            }
        }
        
        //-----------------------------------------------------------
        /// <summary>
        /// Parent group holding this menu item.
        /// </summary>
        internal MultiMenuGroup ParentMenuGroup
        {
            get              
            {
                return parentMenuGroup;
            }
            // Only assembly code can set the parent. This class itself assigns it only in the
            // constructors, where it is set to null.
            set         
            {
                parentMenuGroup            = value;
            }
        }

        //-----------------------------------------------------------
        internal int TabIndex
        {
            // Returns -1 until assembly code assigns a tab order.
            get              
            {
                return tabIndex;
            }
            set         
            {
                tabIndex             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Identifier of this menu item.
        /// </summary>
        internal string ID_internal
        {
            // The only way to change the identifier, since Id has no setter. It writes the same
            // field that Id reads.
            get              
            {
                return id;
            }
            set         
            {
                id             = value;
            }
        }

        /// <summary>
        /// Identifier of this menu item.
        /// </summary>
        public string Id
        {
            // Read-only view of the field that ID_internal writes. It stays empty until that is
            // assigned.
            get              
            {
                return id;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Tag of this menu item (for you to leverage value with jscript)
        /// </summary>
        public string Tag
        {
            get              
            {
                return tag;
            }
            set         
            {
                tag             = value;
            }
        }
        
        //-----------------------------------------------------------
        /// <summary>
        /// Url of this menu item.
        /// </summary>
        public string Url
        {
            // Returned as stored. Serialize writes it as U only when its length is above zero, so
            // an empty Url and an unset Url are the same in XML.
            get              
            {
                return url;
            }
            set         
            {
                url            = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Access key of this item for navigation.
        /// </summary>
        public AccessKeyType AccessKey
        {
            // Enum value stored as given. Serialize writes it by member name through Enum.GetName.
            get              
            {
                return accessKey;
            }
            set         
            {
                accessKey            = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Access key modifier of this item for navigation.
        /// </summary>
        public AccessKeyModifierType AccessKeyModifier
        {
            get              
            {
                return accessKeyModifier;
            }
            set         
            {
                accessKeyModifier            = value;
            }
        }


        //-----------------------------------------------------------
        /// <summary>
        /// Posts back when this item is clicked or not.
        /// </summary>
        public bool PostBack
        {
            // Reported as stored, true by default. It appears in the XML only as P="False", or
            // PostBack="False" in full mode.
            get              
            {
                return postBack;
            }
            set         
            {
                postBack         = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Css Class name of this item.
        /// </summary>
        public string CssClass
        {
            // One of five per-state class names. Each is written to XML under its own code only
            // when non-empty.
            get              
            {
                return cssClass;
            }
            set         
            {
                cssClass             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Css Class name of this item when mouse is over it.
        /// </summary>
        public string CssClassOver
        {
            get              
            {
                return cssClassOver;
            }
            set         
            {
                cssClassOver         = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Css Class name of this item when selected.
        /// </summary>
        public string CssClassSelected
        {
            get              
            {
                return cssClassSelected;
            }
            set         
            {
                cssClassSelected             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Css Class name of this item when selected and mouse is over it.
        /// </summary>
        public string CssClassSelectedOver
        {
            get              
            {
                return cssClassSelectedOver;
            }
            set         
            {
                cssClassSelectedOver  = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Css Class name of this item when not enabled.
        /// </summary>
        public string CssClassDisabled
        {
            get              
            {
                return cssClassDisabled;
            }
            set         
            {
                cssClassDisabled             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Text of this item.
        /// </summary>
        public string Text
        {
            // Stored without a check, so null is kept as is. That makes Serialize throw, since it
            // reads Text.Length.
            get              
            {
                return text;
            }
            set         
            {
                text             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Tool tip of this item.
        /// </summary>
        public string ToolTip
        {
            get              
            {
                return toolTip;
            }
            set         
            {
                toolTip             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Left icon.
        /// </summary>
        public string LeftIcon
        {
            get              
            {
                return leftIcon;
            }
            set         
            {
                leftIcon             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Right icon.
        /// </summary>
        public string RightIcon
        {
            get              
            {
                return rightIcon;
            }
            set         
            {
                rightIcon             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Left icon mouse over.
        /// </summary>
        public string LeftIconOver
        {
            get              
            {
                return leftIconOver;
            }
            set         
            {
                leftIconOver             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Left icon selected.
        /// </summary>
        public string LeftIconSelected
        {
            get              
            {
                return leftIconSelected;
            }
            set         
            {
                leftIconSelected             = value;
            }
        }   

        //-----------------------------------------------------------
        /// <summary>
        /// Left icon selected mouse over.
        /// </summary>
        public string LeftIconSelectedOver
        {
            get              
            {
                return leftIconSelectedOver;
            }
            set         
            {
                leftIconSelectedOver             = value;
            }
        }   

        //-----------------------------------------------------------
        /// <summary>
        /// Left icon when disabled.
        /// </summary>
        public string LeftIconDisabled
        {
            get              
            {
                return leftIconDisabled;
            }
            set         
            {
                leftIconDisabled             = value;
            }
        }   

        //-----------------------------------------------------------
        /// <summary>
        /// Right icon over.
        /// </summary>
        public string RightIconOver
        {
            get              
            {
                return rightIconOver;
            }
            set         
            {
                rightIconOver             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Right icon selected.
        /// </summary>
        public string RightIconSelected
        {
            get              
            {
                return rightIconSelected;
            }
            set         
            {
                rightIconSelected             = value;
            }
        }   

        //-----------------------------------------------------------
        /// <summary>
        /// Right icon selected mouse over.
        /// </summary>
        public string RightIconSelectedOver
        {
            get              
            {
                return rightIconSelectedOver;
            }
            set         
            {
                rightIconSelectedOver             = value;
            }
        }   

        //-----------------------------------------------------------
        /// <summary>
        /// Right icon when disabled.
        /// </summary>
        public string RightIconDisabled
        {
            get              
            {
                return rightIconDisabled;
            }
            set         
            {
                rightIconDisabled             = value;
            }
        }   

        //-----------------------------------------------------------
        /// <summary>
        /// Image.
        /// </summary>
        public string Image
        {
            get              
            {
                return image;
            }
            set         
            {
                image             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Image alternate text.
        /// </summary>
        public string ImageAltText
        {
            get              
            {
                return imageAltText;
            }
            set         
            {
                imageAltText             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Image mouse over.
        /// </summary>
        public string ImageOver
        {
            get              
            {
                return imageOver;
            }
            set         
            {
                imageOver             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Image selected.
        /// </summary>
        public string ImageSelected
        {
            get              
            {
                return imageSelected;
            }
            set         
            {
                imageSelected             = value;
            }
        }   

        //-----------------------------------------------------------
        /// <summary>
        /// Image selected mouse over.
        /// </summary>
        public string ImageSelectedOver
        {
            get              
            {
                return imageSelectedOver;
            }
            set         
            {
                imageSelectedOver             = value;
            }
        }   

        //-----------------------------------------------------------
        /// <summary>
        /// Is divider.
        /// </summary>
        public bool IsDivider
        {
            // The D attribute is read with Boolean.Parse rather than ParseFlag. So it accepts True
            // or False in any case, but not 0 or 1, which the other flags accept. Serialize only
            // ever writes it as True.
            get              
            {
                return isDivider;
            }
            set         
            {
                isDivider         = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Width of menu item. 
        /// Will override parent MultiMenuGroup's Width if supplied.
        /// </summary>
        public int Width
        {
            // Stored and returned unchanged. -1 is the not-set value that Serialize leaves out,
            // and any other negative number is dropped the same way.
            get              
            {
                return width;
            }
            set         
            {
                width             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Height of menu items.
        /// </summary>
        public int Height
        {
            // Same -1 convention as Width. Serialize writes it as H only when greater than -1.
            get              
            {
                return height;
            }
            set         
            {
                height             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Width of right icon.
        /// </summary>
        public int RightIconWidth
        {
            // Icon and image sizes all use the -1 convention. They are read back by setProperty
            // with Int32.Parse, so the XML text must be a whole number within Int32 range.
            get              
            {
                return rightIconWidth;
            }
            set         
            {
                rightIconWidth             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Height of right icon.
        /// </summary>
        public int RightIconHeight
        {
            get              
            {
                return rightIconHeight;
            }
            set         
            {
                rightIconHeight             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Right icon alt text.
        /// </summary>
        public string RightIconAltText
        {
            get              
            {
                return rightIconAltText;
            }
            set         
            {
                rightIconAltText             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Left icon alt text.
        /// </summary>
        public string LeftIconAltText
        {
            get              
            {
                return leftIconAltText;
            }
            set         
            {
                leftIconAltText             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Javascript method to call on client side when item is clicked.
        /// </summary>
        public string OnClickClientCode
        {
            // Stored as given. Serialize and setProperty both use the field directly, which gives
            // the same result as this accessor.
            get              
            {
                return onClickClientCode;
            }
            set         
            {
                onClickClientCode             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Width of left icon.
        /// </summary>
        public int LeftIconWidth
        {
            get              
            {
                return leftIconWidth;
            }
            set         
            {
                leftIconWidth             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Height of left icon.
        /// </summary>
        public int LeftIconHeight
        {
            get              
            {
                return leftIconHeight;
            }
            set         
            {
                leftIconHeight             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Width of image.
        /// </summary>
        public int ImageWidth
        {
            get              
            {
                return imageWidth;
            }
            set         
            {
                imageWidth             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Height of image.
        /// </summary>
        public int ImageHeight
        {
            get              
            {
                return imageHeight;
            }
            set         
            {
                imageHeight             = value;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Selects menu item (and shows as so).
        /// </summary>
        public bool Selected
        {
            // Defaults to false. Serialize writes S only when it is true.
            get              
            {
                return selected;
            }
            set         
            {
                selected             = value;
            }
        }   

        //-----------------------------------------------------------
        /// <summary>
        /// Can user navigate to this item?
        /// </summary>
        public bool Enabled
        {
            // Defaults to true. Serialize writes E only when it is false.
            get              
            {
                return enabled;
            }
            set         
            {
                enabled             = value;
            }
        }   

        //-----------------------------------------------------------
        /// <summary>
        /// Make this item visible?
        /// </summary>
        public bool Visible
        {
            // Serialize and setProperty read and write the visible field directly rather than this
            // property. The result is the same because these accessors add nothing.
            get              
            {
                return visible;
            }
            set         
            {
                visible             = value;
            }
        }   

        /// <summary>
        /// Creates a new child group, stores it as SubMenuGroup and points the group's
        /// ParentMenuItem at this item. It returns that same object so callers can fill it in.
        /// Calling any overload again replaces the stored group, and this method does not touch the
        /// replaced group.
        /// </summary>
        public MultiMenuGroup CreateMenuGroup()
        {
            SubMenuGroup             = new MultiMenuGroup();
            // SubMenuGroup is read back through the property, which returns the object just
            // stored. Setting the back-reference here links the pair in both directions.
            SubMenuGroup.ParentMenuItem = this;
            return SubMenuGroup;
        }

        /// <summary>
        /// Same as the parameterless form, with the expand direction passed to the group's
        /// constructor.
        /// </summary>
        public MultiMenuGroup CreateMenuGroup(ExpandDirectionType expandDirection)
        {
            SubMenuGroup             = new MultiMenuGroup(expandDirection);
            SubMenuGroup.ParentMenuItem = this;
            return SubMenuGroup;
        }

        /// <summary>
        /// Passes expand direction and width to the new group's constructor. This width goes to the
        /// group and is separate from the item's own Width property.
        /// </summary>
        public MultiMenuGroup CreateMenuGroup(ExpandDirectionType expandDirection
                                            , int width)
        {
            SubMenuGroup             = new MultiMenuGroup(expandDirection, width);
            SubMenuGroup.ParentMenuItem = this;
            return SubMenuGroup;
        }

        /// <summary>
        /// Fullest overload, which also passes the horizontal and vertical offsets. Linking and
        /// replacement work as in the other overloads.
        /// </summary>
        public MultiMenuGroup CreateMenuGroup(ExpandDirectionType expandDirection
                                            , int width
                                            , int horizontalOffset
                                            , int verticalOffset)
        {
            SubMenuGroup             = new MultiMenuGroup(expandDirection, width, horizontalOffset, verticalOffset);
            SubMenuGroup.ParentMenuItem = this;
            return SubMenuGroup;
        }

        //-----------------------------------------------------------
        private bool ParseFlag(string s)
        {
            // Strings longer than one character go straight to bool.Parse, which accepts True or
            // False in any case, with surrounding white space. A single character is mapped first:
            // "1" becomes true and "0" becomes false. Any other single character, such as "y",
            // fails. An empty string reaches bool.Parse unchanged and throws FormatException,
            // which setProperty wraps in an ApplicationException. A null argument throws at
            // s.Length.
            if (s.Length > 1)
                return bool.Parse(s);
            else
                return bool.Parse(s.Replace("0", "false").Replace("1", "true"));
        }

        //-----------------------------------------------------------
        private string getNodeText(string shortName
                                 , bool   compress)
        {
            // Compact mode uses the short code itself, with no table lookup. For example, "TT"
            // stays "TT".
            if (compress)
                return shortName;

            // In full mode the table is searched by its short-name column, and the full name of
            // the first matching row is returned. For example, "T" gives "Text" and "MI" gives
            // "MultiMenu". The scan stops at the first match, so short names must stay unique.
            for(int i=0;i<serializationMap.GetLength(0);i++)
            {
                // Equals is an exact, ordinal match, so "t" finds no row and falls through to the
                // final return.
                if (serializationMap[i,1].Equals(shortName))
                    return serializationMap[i,0];
            }

            // Reached only when no row has this code. The code itself is then used, so full mode
            // falls back to the short name.
            return shortName;
        }

        //-----------------------------------------------------------
        internal void Serialize(System.Xml.XmlTextWriter writer
                              , bool compress)
        {
            // Opens the item element, named MI in compact mode or MultiMenu in full mode.
            // Attributes must be written while this element is open and before any content inside
            // it, which is why every line below only adds attributes.
            writer.WriteStartElement(getNodeText("MI", compress));

            // Attributes are written in this fixed order and only for non-default values. The
            // order has no meaning to the reader, which matches by name. Each string property must
            // be non-null here, since .Length is read without a check.
            if (Tag.Length              > 0)              writer.WriteAttributeString(getNodeText("TG",compress),   Tag);
            // IsDivider appears only when true, written as True by bool.ToString.
            if (IsDivider               == true)          writer.WriteAttributeString(getNodeText("D",compress),    IsDivider.ToString());
            // Sizes greater than -1 are written with int.ToString and read back with Int32.Parse.
            // For example, Width 120 gives W="120", while Width -1 gives no attribute at all.
            if (Width                   > -1)             writer.WriteAttributeString(getNodeText("W",compress),    Width.ToString());
            if (Height                  > -1)             writer.WriteAttributeString(getNodeText("H",compress),    Height.ToString());
            if (Text.Length             > 0)              writer.WriteAttributeString(getNodeText("T",compress),    Text);
            if (ToolTip.Length          > 0)              writer.WriteAttributeString(getNodeText("TT",compress),   ToolTip);
            if (Url.Length              > 0)              writer.WriteAttributeString(getNodeText("U",compress),    Url);
            // Enum values are written by member name through Enum.GetName. setProperty parses that
            // name case-insensitively, so the two sides agree as long as the member names do not
            // change.
            if (AccessKey               != AccessKeyType.None) writer.WriteAttributeString(getNodeText("A",compress),    Enum.GetName(typeof(AccessKeyType),AccessKey));
            // The modifier is written only when it is not Alt, its constructor default.
            if (AccessKeyModifier       != AccessKeyModifierType.Alt) writer.WriteAttributeString(getNodeText("AM",compress),    Enum.GetName(typeof(AccessKeyModifierType),AccessKeyModifier));
            // PostBack is written only when false, giving the text False. ParseFlag turns that
            // back into false through bool.Parse.
            if (PostBack                != true)          writer.WriteAttributeString(getNodeText("P",compress),    PostBack.ToString());
            if (CssClass.Length         > 0)              writer.WriteAttributeString(getNodeText("C",compress),    CssClass);
            if (CssClassOver.Length     > 0)              writer.WriteAttributeString(getNodeText("CO",compress),   CssClassOver);
            if (CssClassSelected.Length > 0)              writer.WriteAttributeString(getNodeText("CS",compress),   CssClassSelected);
            if (CssClassSelectedOver.Length > 0)          writer.WriteAttributeString(getNodeText("CSO",compress),  CssClassSelectedOver);
            if (CssClassDisabled.Length > 0)              writer.WriteAttributeString(getNodeText("CD",compress),   CssClassDisabled);
            if (Image.Length            > 0)              writer.WriteAttributeString(getNodeText("I",compress),    Image);
            // Image sizes follow the same -1 rule as Width and Height. Note that IW is written
            // before IH here, while setProperty tests IH first; the order does not matter, since
            // matching is by name.
            if (ImageWidth              > -1)             writer.WriteAttributeString(getNodeText("IW",compress),   ImageWidth.ToString());
            if (ImageHeight             > -1)             writer.WriteAttributeString(getNodeText("IH",compress),   ImageHeight.ToString());
            if (ImageAltText.Length     > 0)              writer.WriteAttributeString(getNodeText("IA",compress),   ImageAltText);
            if (ImageOver.Length        > 0)              writer.WriteAttributeString(getNodeText("IO",compress),   ImageOver);
            if (ImageSelected.Length    > 0)              writer.WriteAttributeString(getNodeText("IS",compress),   ImageSelected);
            if (ImageSelectedOver.Length> 0)              writer.WriteAttributeString(getNodeText("ISO",compress),  ImageSelectedOver);
            if (LeftIcon.Length         > 0)              writer.WriteAttributeString(getNodeText("LI",compress),   LeftIcon);
            if (LeftIconOver.Length     > 0)              writer.WriteAttributeString(getNodeText("LIO",compress),  LeftIconOver);
            if (LeftIconSelected.Length > 0)              writer.WriteAttributeString(getNodeText("LIS",compress),  LeftIconSelected);
            if (LeftIconSelectedOver.Length > 0)          writer.WriteAttributeString(getNodeText("LISO",compress), LeftIconSelectedOver);
            if (LeftIconDisabled.Length > 0)              writer.WriteAttributeString(getNodeText("LID",compress),  LeftIconDisabled);
            if (LeftIconAltText.Length  > 0)              writer.WriteAttributeString(getNodeText("LIA",compress),  LeftIconAltText);
            if (RightIcon.Length        > 0)              writer.WriteAttributeString(getNodeText("RI",compress),   RightIcon);
            if (RightIconOver.Length    > 0)              writer.WriteAttributeString(getNodeText("RIO",compress),  RightIconOver);
            if (RightIconSelected.Length> 0)              writer.WriteAttributeString(getNodeText("RIS",compress),  RightIconSelected);
            if (RightIconSelectedOver.Length> 0)          writer.WriteAttributeString(getNodeText("RISO",compress), RightIconSelectedOver);
            if (RightIconDisabled.Length> 0)              writer.WriteAttributeString(getNodeText("RID",compress),  RightIconDisabled);    
            if (RightIconAltText.Length > 0)              writer.WriteAttributeString(getNodeText("RIA",compress),  RightIconAltText);    
            if (RightIconWidth          > -1)             writer.WriteAttributeString(getNodeText("RIW",compress),  RightIconWidth.ToString());    
            if (RightIconHeight         > -1)             writer.WriteAttributeString(getNodeText("RIH",compress),  RightIconHeight.ToString());    
            if (LeftIconWidth           > -1)             writer.WriteAttributeString(getNodeText("LIW",compress),  LeftIconWidth.ToString());    
            if (LeftIconHeight          > -1)             writer.WriteAttributeString(getNodeText("LIH",compress),  LeftIconHeight.ToString());    
            // The last three flags mirror their defaults: Selected is written only when true, and
            // Enabled and Visible only when false.
            if (Selected                == true)          writer.WriteAttributeString(getNodeText("S",compress),    Selected.ToString());
            if (Enabled                 != true)          writer.WriteAttributeString(getNodeText("E",compress),    Enabled.ToString());
            // Reads the fields visible and onClickClientCode directly. The values equal those of
            // the properties, whose accessors add nothing.
            if (visible                 != true)          writer.WriteAttributeString(getNodeText("V",compress),    Visible.ToString());
            if (onClickClientCode.Length> 0)              writer.WriteAttributeString(getNodeText("CC",compress),   OnClickClientCode);
        }

        //-----------------------------------------------------------
        internal void DeserializeMenuItem(   MultiMenuItem       menuItem
                                           , XPathNavigator      navigator
                                           , bool                isCompressed)
        {
            // Moves to the first attribute of the element the navigator is on. If the element has
            // no attributes, the navigator stays on the element and setProperty then tests the
            // element's own name. For an element named MI or MultiMenu no branch matches, so
            // nothing is set.
            navigator.MoveToFirstAttribute();
            // Values are applied to menuItem, the argument, not to this instance. This instance
            // supplies only the name table through getNodeText, so the two may be the same object
            // or different ones.
            setProperty(menuItem, navigator, isCompressed);

            // Each further attribute is applied in document order. When none is left,
            // MoveToNextAttribute returns false and leaves the navigator on the last attribute,
            // not on the element. An exception from any attribute ends the loop, and attributes
            // already applied stay set on menuItem.
            while (navigator.MoveToNextAttribute())
            {
                setProperty(menuItem, navigator, isCompressed);
            }
        }

        //-----------------------------------------------------------
        private void setProperty(   MultiMenuItem       menuItem
                                  , XPathNavigator      navigator
                                  , bool                isCompressed)
        {            
            // The attribute name is compared with the name getNodeText gives for each code in
            // turn, and the first match decides which property is set. Strings are stored as read.
            // Sizes go through Int32.Parse, enums through case-insensitive Enum.Parse, and flags
            // through ParseFlag, except D, which uses Boolean.Parse.
            try
            {
                // Names are compared with string.Equals, which is exact and case sensitive. In
                // short mode the attribute must be named exactly "W", and in full mode exactly
                // "Width". An attribute that matches no branch is skipped without error. Every
                // test calls getNodeText again, which scans the name table each time. So an
                // attribute matched late in this chain of 42 tests, such as "CC" in full-name
                // mode, causes many table scans.
                if (navigator.Name.Equals(getNodeText("TG",isCompressed))) menuItem.Tag                          = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("W",isCompressed))) menuItem.Width                    = Int32.Parse(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("H",isCompressed))) menuItem.Height                   = Int32.Parse(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("D",isCompressed))) menuItem.IsDivider                = Boolean.Parse(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("T",isCompressed))) menuItem.Text                     = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("TT",isCompressed))) menuItem.ToolTip                 = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("U",isCompressed))) menuItem.Url                      = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("A",isCompressed))) menuItem.AccessKey                = (AccessKeyType)Enum.Parse(typeof(AccessKeyType), navigator.Value, true);
                else if (navigator.Name.Equals(getNodeText("AM",isCompressed))) menuItem.AccessKeyModifier          = (AccessKeyModifierType)Enum.Parse(typeof(AccessKeyModifierType), navigator.Value, true);
                else if (navigator.Name.Equals(getNodeText("P",isCompressed))) menuItem.PostBack                 = ParseFlag(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("C",isCompressed))) menuItem.CssClass                 = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("CO",isCompressed))) menuItem.CssClassOver            = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("CS",isCompressed))) menuItem.CssClassSelected        = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("CSO",isCompressed))) menuItem.CssClassSelectedOver    = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("CD",isCompressed))) menuItem.CssClassDisabled        = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("I",isCompressed))) menuItem.Image                    = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("IA",isCompressed))) menuItem.ImageAltText            = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("IO",isCompressed))) menuItem.ImageOver               = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("IS",isCompressed))) menuItem.ImageSelected           = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("ISO",isCompressed))) menuItem.ImageSelectedOver      = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("LI",isCompressed))) menuItem.LeftIcon                = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("LIO",isCompressed))) menuItem.LeftIconOver           = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("LIS",isCompressed))) menuItem.LeftIconSelected       = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("LISO",isCompressed))) menuItem.LeftIconSelectedOver  = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("LID",isCompressed))) menuItem.LeftIconDisabled       = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("LIA",isCompressed))) menuItem.LeftIconAltText        = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("RI",isCompressed))) menuItem.RightIcon               = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("RIO",isCompressed))) menuItem.RightIconOver          = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("RIS",isCompressed))) menuItem.RightIconSelected      = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("RISO",isCompressed))) menuItem.RightIconSelectedOver = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("RID",isCompressed))) menuItem.RightIconDisabled      = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("RIA",isCompressed))) menuItem.RightIconAltText       = navigator.Value;
                else if (navigator.Name.Equals(getNodeText("IH",isCompressed))) menuItem.ImageHeight             = Int32.Parse(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("IW",isCompressed))) menuItem.ImageWidth              = Int32.Parse(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("LIH",isCompressed))) menuItem.LeftIconHeight    = Int32.Parse(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("LIW",isCompressed))) menuItem.LeftIconWidth    = Int32.Parse(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("RIH",isCompressed))) menuItem.RightIconHeight   = Int32.Parse(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("RIW",isCompressed))) menuItem.RightIconWidth    = Int32.Parse(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("S",isCompressed))) menuItem.Selected                 = ParseFlag(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("E",isCompressed))) menuItem.Enabled                  = ParseFlag(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("V",isCompressed))) menuItem.visible                  = ParseFlag(navigator.Value);
                else if (navigator.Name.Equals(getNodeText("CC",isCompressed))) menuItem.onClickClientCode       = navigator.Value;                
            }
            catch (Exception ex)
            {
                // Any failure in the try block lands here: a FormatException from a bad number or
                // flag, an OverflowException from a number outside Int32 range such as 3000000000,
                // or an ArgumentException from an unknown enum name. The message names the
                // attribute and its raw text. For example, W="abc" gives: Unable to set W to "abc"
                // due to type mismatch.
                string s = string.Format("Unable to set {0} to \"{1}\" due to type mismatch.", navigator.Name, navigator.Value);
                // The caught exception is passed on as InnerException, so its type and stack trace
                // remain available to whoever catches this ApplicationException.
                throw new ApplicationException(s, ex);
            }
        }
    }
}
