/*
 * Holds two label texts, either of which may name a calculated variable, and resolves them for
 * display. FullText1 and FullText2 ask PluginManagerFacade.FindCalculatedVariableText for a
 * replacement. Once a replacement is found, the matching IsCalculatedText flag is set, and from
 * then on an empty lookup yields empty text instead of the raw text. AllText joins both resolved
 * texts, and UpdateCalculatedText re-raises the full-text changes so listeners read them again.
 */
using System.Text;
using Velroren.Production.Ofm.Api.PlugIn;
using static Velroren.Production.Ofm.Common.OfmServices;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class CustomLabelItem : AnalysisProperty<CustomLabelItem>   
    {
        public CustomLabelItem()
        {
            Text1 = string.Empty;
            Text2 = string.Empty;
        }

        public string Text1
        {
            get { return GetPropertyValue<string>(); }
            set
            {
                // FullText1 has no setter, so this setter raises its change after storing the new
                // text; Text2 does the same for FullText2.
                SetPropertyValue(value);
                OnPropertyChanged("FullText1");
            }
        }

        public bool IsCalculatedText1
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public string Text2
        {
            get { return GetPropertyValue<string>(); }
            set
            {
                SetPropertyValue(value);
                OnPropertyChanged("FullText2");
            }
        }

        public bool IsCalculatedText2
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Worked through with Text1 "Rate" and the flag false: an empty lookup returns "Rate",
        /// while a lookup giving "42" sets the flag and returns "42". With the flag already true,
        /// an empty lookup returns "" rather than "Rate". Blank Text1 always gives "" without any
        /// lookup.
        /// </summary>
        public string FullText1
        {
            get
            {
                
                if (string.IsNullOrWhiteSpace(Text1))
                    return string.Empty;

                var customText = Text1;
                var calculatedText = PluginManagerFacade.FindCalculatedVariableText(customText);

                if (IsCalculatedText1)
                {

                    if (!string.IsNullOrWhiteSpace(calculatedText))
                        return calculatedText;

                    return string.Empty;
                }

                if (string.IsNullOrWhiteSpace(calculatedText))
                    return customText;
                    
                // The getter has a side effect: the first successful lookup latches
                // IsCalculatedText1 to true, and the getter itself never clears it again.
                IsCalculatedText1 = true;
                
                return calculatedText;
            }
        }

         public string FullText2
        {
            get
            {

                if (string.IsNullOrWhiteSpace(Text2))
                    return string.Empty;

                var customText = Text2;
                var calculatedText = PluginManagerFacade.FindCalculatedVariableText(customText);

                if (IsCalculatedText2)
                {

                    if (!string.IsNullOrWhiteSpace(calculatedText))
                        return calculatedText;

                    return string.Empty;
                }

                if (string.IsNullOrWhiteSpace(calculatedText))
                    return customText;

                IsCalculatedText2 = true;

                return calculatedText;
               
            }
        }

        /// <summary>
        /// Joins the two resolved texts with no separator, so "Rate" and "42" give "Rate42". A
        /// blank Text1 or Text2 adds nothing.
        /// </summary>
        public string AllText
        {
            get
            {
                var sb = new StringBuilder();

                if (!string.IsNullOrWhiteSpace(Text1))
                {
                    sb.Append(FullText1);
                }

                if (!string.IsNullOrWhiteSpace(Text2))
                {
                    sb.Append(FullText2);
                }

                return sb.ToString();
            }
        }

        public void UpdateCalculatedText()
        {
            OnPropertyChanged("FullText1");
            OnPropertyChanged("FullText2");
        }


        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
          
            typeBuilder.AddProperty(this, x => x.Text1).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Text2).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsCalculatedText1).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsCalculatedText2).SetShowInPropertiesPane().SetShowInRibbon(false);
        }

        /// <summary>
        /// Copies only the two texts; the calculated flags are not copied.
        /// </summary>
        public CustomLabelItem Clone()
        {
            return new CustomLabelItem
                {
                   Text1 = Text1,
                   Text2 = Text2
                };
        }
    }
}
