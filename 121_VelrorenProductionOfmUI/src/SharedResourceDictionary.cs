/*
 * Lets several resource dictionaries that name the same source URI share one loaded copy. The
 * first dictionary set to a URI loads it and registers itself in a static cache, and later ones
 * merge that cached instance instead of loading it again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Ofm.UI.Controls;

namespace Velroren.Production.Ofm.UI
{
    public class SharedResourceDictionary : ResourceDictionary
    {
        internal static bool TurnOffCaching
        {
            get; set;
        }
        public static Dictionary<Uri, ResourceDictionary> sharedDictionaries = new Dictionary<Uri, ResourceDictionary>();

        private Uri sourceUri;

        /// <summary>
        /// Gets or sets the uniform resource identifier (URI) to load resources from.
        /// </summary>
        public new Uri Source
        {
            get { return this.sourceUri; }
            set
            {
                this.sourceUri = value;
                if (TurnOffCaching)
                {
                    // With caching turned off, the URI is loaded every time and is not added to
                    // the cache.
                    base.Source = value;
                }
                else
                {
                    // Keys compare by Uri equality; a null value makes Dictionary.ContainsKey
                    // throw ArgumentNullException.
                    if (!sharedDictionaries.ContainsKey(value))
                    {
                        base.Source = value;
                        sharedDictionaries.Add(value, this as ResourceDictionary);
                    }
                    else
                    {
                        this.MergedDictionaries.Add(sharedDictionaries[value]);
                    }
                }
            }
        }

    }
}
