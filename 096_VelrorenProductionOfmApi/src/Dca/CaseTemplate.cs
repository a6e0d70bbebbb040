/*
 * Two plain data holders: a template name with an order index, and a case's default template name.
 */
namespace Velroren.Production.Ofm.Api.Dca
{
    public class TemplateOrder
    {
        public string TemplateName { get; set; }
        public int OrderIndex { get; set; }
    }

    public class CaseTemplate
    {
        public string CaseName { get; set; }
        public string DefaultTemplateName { get; set; }
    }
}
