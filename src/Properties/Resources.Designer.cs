using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;
using System.Runtime.CompilerServices;

namespace UiPath.Cognitive.Activities.Properties
{
    class Resources : UiPath_Cognitive_Activities
    {
        public Resources()
        {
        }
    }

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [DebuggerNonUserCode()]
    [CompilerGenerated()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    public class UiPath_Cognitive_Activities
    {

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UiPath_Cognitive_Activities()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new ResourceManager("UiPath.Cognitive.Activities.Properties.UiPath.Cognitive.Activities", typeof(UiPath_Cognitive_Activities).Assembly);

                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Analysis Type.
        /// </summary>
        public static string AnalysisTypeDisplayName
        {
            get
            {
                return ResourceManager.GetString("AnalysisTypeDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AnalysisType argument cannot be null.  Please select an analysis type from the 'Options' category in the properties pane..
        /// </summary>
        public static string AnalysisValidationError
        {
            get
            {
                return ResourceManager.GetString("AnalysisValidationError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Categories.
        /// </summary>
        public static string CategoriesDisplayName
        {
            get
            {
                return ResourceManager.GetString("CategoriesDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Components.
        /// </summary>
        public static string ComponentsDisplayName
        {
            get
            {
                return ResourceManager.GetString("ComponentsDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string ComponentsTypeDisplayName
        {
            get
            {
                return ResourceManager.GetString("ComponentsTypeDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ComponentsType argument cannot be null.  Please select a type from the 'Options' category in the properties pane..
        /// </summary>
        public static string ComponentsValidationError
        {
            get
            {
                return ResourceManager.GetString("ComponentsValidationError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Concepts.
        /// </summary>
        public static string ConceptsDisplayName
        {
            get
            {
                return ResourceManager.GetString("ConceptsDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Credentials.
        /// </summary>
        public static string Credentials
        {
            get
            {
                return ResourceManager.GetString("Credentials", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entities.
        /// </summary>
        public static string EntitiesDisplayName
        {
            get
            {
                return ResourceManager.GetString("EntitiesDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string ErrorDisplayName
        {
            get
            {
                return ResourceManager.GetString("ErrorDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Input.
        /// </summary>
        public static string Input
        {
            get
            {
                return ResourceManager.GetString("Input", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Key.
        /// </summary>
        public static string KeyDisplayName
        {
            get
            {
                return ResourceManager.GetString("KeyDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Key Phrases.
        /// </summary>
        public static string KeyPhrasesDisplayName
        {
            get
            {
                return ResourceManager.GetString("KeyPhrasesDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Keywords.
        /// </summary>
        public static string KeywordsDisplayName
        {
            get
            {
                return ResourceManager.GetString("KeywordsDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        public static string LanguageDisplayName
        {
            get
            {
                return ResourceManager.GetString("LanguageDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Magnitude.
        /// </summary>
        public static string MagnitudeDisplayName
        {
            get
            {
                return ResourceManager.GetString("MagnitudeDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Null object encountered while attempting to get OpenIE results..
        /// </summary>
        public static string OpenIENullException
        {
            get
            {
                return ResourceManager.GetString("OpenIENullException", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OpenIERelations.
        /// </summary>
        public static string OpenIERelationsDisplayName
        {
            get
            {
                return ResourceManager.GetString("OpenIERelationsDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string Options
        {
            get
            {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        public static string Output
        {
            get
            {
                return ResourceManager.GetString("Output", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        public static string OutputDisplayName
        {
            get
            {
                return ResourceManager.GetString("OutputDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        public static string PasswordDisplayName
        {
            get
            {
                return ResourceManager.GetString("PasswordDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Polarity.
        /// </summary>
        public static string PolarityDisplayName
        {
            get
            {
                return ResourceManager.GetString("PolarityDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Raw Result.
        /// </summary>
        public static string RawResultDisplayName
        {
            get
            {
                return ResourceManager.GetString("RawResultDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sentence.
        /// </summary>
        public static string SentenceDisplayName
        {
            get
            {
                return ResourceManager.GetString("SentenceDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sentences.
        /// </summary>
        public static string SentencesDisplayName
        {
            get
            {
                return ResourceManager.GetString("SentencesDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sentiment.
        /// </summary>
        public static string SentimentDisplayName
        {
            get
            {
                return ResourceManager.GetString("SentimentDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server Address.
        /// </summary>
        public static string ServerAddressDisplayName
        {
            get
            {
                return ResourceManager.GetString("ServerAddressDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Service Url.
        /// </summary>
        public static string ServiceUrlDisplayName
        {
            get
            {
                return ResourceManager.GetString("ServiceUrlDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string ServiceVersionDisplayName
        {
            get
            {
                return ResourceManager.GetString("ServiceVersionDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Source Language.
        /// </summary>
        public static string SourceLanguageDisplayName
        {
            get
            {
                return ResourceManager.GetString("SourceLanguageDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Target Language.
        /// </summary>
        public static string TargetLanguageDisplayName
        {
            get
            {
                return ResourceManager.GetString("TargetLanguageDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string TextDisplayName
        {
            get
            {
                return ResourceManager.GetString("TextDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Username.
        /// </summary>
        public static string UsernameDisplayName
        {
            get
            {
                return ResourceManager.GetString("UsernameDisplayName", resourceCulture);
            }
        }
    }
}
