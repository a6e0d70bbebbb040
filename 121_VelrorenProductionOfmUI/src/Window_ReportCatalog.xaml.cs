/*
 * Declares the end-of-dialog handler, which receives the sender and the selected catalog
 * templates.
 */
using System.Collections.Generic;
using System.Windows;

namespace Velroren.Production.Ofm.UI
{
    public delegate void EndDialog(object sender, List<CatalogTemplateItem> selectedTemplates);
}
