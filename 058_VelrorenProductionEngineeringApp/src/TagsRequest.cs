/*
 * Carries a string-to-string tag dictionary through a read-write property. Nothing creates it, so
 * Tags is null until assigned.
 */
namespace Velroren.Production.Engineering.AppMetricsCommon
{
    using System.Collections.Generic;

    public class TagsRequest
    {
        Dictionary<string, string> tags;

        public Dictionary<string, string> Tags
        {
            get
            {
                return this.tags;
            }

            set
            {
                this.tags = value;
            }
        }
    }
}
