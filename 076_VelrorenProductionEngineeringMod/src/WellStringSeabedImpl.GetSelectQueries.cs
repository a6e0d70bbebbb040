/*
 * Builds seven parameterised select queries against entities of a model and caches each one in its
 * own static field, so repeated calls can return the same query object instead of rebuilding it.
 * Each method follows the same steps: look up an entity, create a table reference for it, project
 * a list of its attributes, and filter on one attribute being equal to an integer parameter. All
 * seven methods share one static field, dh4sp856, which records the model passed to the most
 * recent build. A cached query is reused only when its own field is set and that shared field
 * equals the model argument.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class WellStringSeabedImpl : NamedItemSeabedImpl, IImplWellString, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplWellString>
	{
		/// <summary>
		/// Returns the cached query when one exists and dh4sp856 is this same model; otherwise
		/// builds a four-column query and stores it. The model and factory must be non-null on a
		/// build, since both are dereferenced with no checks.
		/// </summary>
		private static ISelectQuery GetSelectQuery1(IModel model, IStructuredQueryFactory factory)
		{
			// The model test compares against the shared field, not a per-query one. So after any
			// of the seven methods builds for another model, this check fails for the old model
			// and the query is built again.
			if (x90g_hxckjtkl1knioo != null && model == dh4sp856)
			{
				return x90g_hxckjtkl1knioo;
			}
			// Every entity and attribute name is produced by StringDecoder.Decode at build time. A
			// cache hit skips this decoding along with the factory calls.
			IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.StringDecoder.Decode("^`}r{aBata_bdOhttte|yNag~ht", 54113));
			// The table reference ties the entity to a second decoded string. Every attribute
			// operand below, including the one in the filter, is bound to this same reference, so
			// the query reads from a single table.
			ISimpleTableReference tableRef = factory.CreateSimpleTableReference(entity, JetBrains.Annotations.StringDecoder.Decode("PTKI\\MKMW\\?]ghhqUqol", 50704));
			// The projection lists four attributes in a fixed order. Code that reads rows from
			// this query most likely depends on that order, so reordering or inserting operands
			// can shift the columns it receives.
			IAttributeExpression expression = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("\nm^{kzgwf\u007ff\u007fyuvm1tytuwqqu1kffrw0zq", 42854)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("X``aqjgd`t6vzsWetpt", 35141)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("\nm^{kzgwf\u007ff\u007fyuvm5bhiw}q", 3726)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("\nm^{kzgwf\u007ff\u007fyuvm`~}|st", 1541)), tableRef));
			// The filter is a single EQUAL_TO predicate comparing one more attribute with an
			// INTEGER parameter operand. The operand is created with 0 as both its first and last
			// argument. The last argument passed to CreateSelectQuery is null.
			x90g_hxckjtkl1knioo = factory.CreateSelectQuery(expression, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("4!\"1*71\u0001\u0011#(3\r--n", 3726)), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.StringDecoder.Decode("\u0006\u0013$&-", 40227), 0)), null);
			// The shared model is recorded only after the query is stored. If any call above
			// throws, the cache field and dh4sp856 keep their earlier values.
			dh4sp856 = model;
			return x90g_hxckjtkl1knioo;
		}

		/// <summary>
		/// Same build-or-reuse steps as GetSelectQuery1, on a different entity and attribute set.
		/// The cache is held in xcup5scrypajna5s0ef.
		/// </summary>
		private static ISelectQuery GetSelectQuery2(IModel model, IStructuredQueryFactory factory)
		{
			if (xcup5scrypajna5s0ef != null && model == dh4sp856)
			{
				return xcup5scrypajna5s0ef;
			}
			IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.StringDecoder.Decode("\u000e\u007fnmlp~zT?nlqrJv\u007f~u", 63750));
			ISimpleTableReference tableRef = factory.CreateSimpleTableReference(entity, JetBrains.Annotations.StringDecoder.Decode(",/!)017.t)#.!", 3245));
			IAttributeExpression expression = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode(".)+545.+.1_-3/40*/", 42854)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("nmx}|st|w\u007f\u000erqp{}8xusy\u007fs", 35141)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode(".)+545.+.1h-'%", 3726)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode(".)+545.+.1f30502", 1541)), tableRef));
			// The parameter operand is given the same decoded name argument as in GetSelectQuery1.
			xcup5scrypajna5s0ef = factory.CreateSelectQuery(expression, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("\u001f\f\u0019\u0014\u000f\u0016\u0017\u001d\u001d\u0010!!!\u0016?anl`j8sbi{", 3726)), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.StringDecoder.Decode("\u0006\u0013$&-", 40227), 0)), null);
			dh4sp856 = model;
			return xcup5scrypajna5s0ef;
		}

		/// <summary>
		/// Same pattern with a four-attribute projection, cached in d0wr_tqtcufmq1042_z.
		/// </summary>
		private static ISelectQuery GetSelectQuery3(IModel model, IStructuredQueryFactory factory)
		{
			if (d0wr_tqtcufmq1042_z != null && model == dh4sp856)
			{
				return d0wr_tqtcufmq1042_z;
			}
			IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.StringDecoder.Decode("~ke`zczt5rtwjyi", 52646));
			ISimpleTableReference tableRef = factory.CreateSimpleTableReference(entity, JetBrains.Annotations.StringDecoder.Decode("ouqzhjcxn", 27385));
			IAttributeExpression expression = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("\u0006d^_[]4|}xo7z{~u\u007ff]kvwg", 42854)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("UaScg]ibax`r", 35141)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("uy{\u007fl|kd/xbxtp~0iptee", 3726)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("[gUe\u007fyv", 1541)), tableRef));
			// Like the other methods, the integer parameter is created with 0 as its first
			// argument. The caller must therefore bind that single value before running the query.
			d0wr_tqtcufmq1042_z = factory.CreateSelectQuery(expression, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("44'%&2!3\u00154;@C??;kKFG", 3726)), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.StringDecoder.Decode("_lZt", 40227), 0)), null);
			dh4sp856 = model;
			return d0wr_tqtcufmq1042_z;
		}

		/// <summary>
		/// Same pattern, cached in kjoj0how43c6qz73ksi. The projection again holds four attributes
		/// and the filter holds one integer equality.
		/// </summary>
		private static ISelectQuery GetSelectQuery4(IModel model, IStructuredQueryFactory factory)
		{
			if (kjoj0how43c6qz73ksi != null && model == dh4sp856)
			{
				return kjoj0how43c6qz73ksi;
			}
			IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.StringDecoder.Decode("\u007fhadfe}qWhgdunmZf\u007f~w", 18736));
			ISimpleTableReference tableRef = factory.CreateSimpleTableReference(entity, JetBrains.Annotations.StringDecoder.Decode("ƳƤƭƱƝƟƟƗƜƆǃ", 498));
			IAttributeExpression expression = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("yw}izguh3{esVa,enk", 42854)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("b`jNyg|jmpb<atsiu", 35141)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("QaUf\u007fikhUVb+owfb", 3726)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("~d`hp{cmsCyqpwumux1diho", 1541)), tableRef));
			kjoj0how43c6qz73ksi = factory.CreateSelectQuery(expression, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("|~\u0002u\u007ff~yu", 3726)), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.StringDecoder.Decode("dik\u007fw", 40227), 0)), null);
			dh4sp856 = model;
			return kjoj0how43c6qz73ksi;
		}

		/// <summary>
		/// Same pattern, cached in ur06es3uk0qe2ql6wbh, with four projected attributes.
		/// </summary>
		private static ISelectQuery GetSelectQuery5(IModel model, IStructuredQueryFactory factory)
		{
			if (ur06es3uk0qe2ql6wbh != null && model == dh4sp856)
			{
				return ur06es3uk0qe2ql6wbh;
			}
			IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.StringDecoder.Decode("pap}tt|w]i~{obpSp_o", 20538));
			ISimpleTableReference tableRef = factory.CreateSimpleTableReference(entity, JetBrains.Annotations.StringDecoder.Decode(")tlckkxr[\u007fjiKdrdi|n", 53353));
			IAttributeExpression expression = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("`bjd}~mi;g_dek~`omjk\u007fv", 42854)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("&,7!\u001c=;१ऴ꺣q无\u0001䜴ȍ", 35141)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("ؚԴԵԼி㤶ঽﺏפֿ大䝭ʨ", 3726)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("ޡگگ\u06e2ؿ੯可\u09e3ऻद猂葱逛ץ", 1541)), tableRef));
			// The filter and parameter follow the same shape as the earlier methods. Only the
			// decoded names passed to GetAttribute and CreateParameterOperand differ.
			ur06es3uk0qe2ql6wbh = factory.CreateSelectQuery(expression, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("bej}{~`oeEiyt~y}p", 3726)), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.StringDecoder.Decode("燧落怪媑帰避屫嬅覌紆楡ꛥ", 40227), 0)), null);
			dh4sp856 = model;
			return ur06es3uk0qe2ql6wbh;
		}

		/// <summary>
		/// Same pattern, cached in leixbislsad_vo9aucx, but this query projects five attributes
		/// rather than four.
		/// </summary>
		private static ISelectQuery GetSelectQuery6(IModel model, IStructuredQueryFactory factory)
		{
			if (leixbislsad_vo9aucx != null && model == dh4sp856)
			{
				return leixbislsad_vo9aucx;
			}
			IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.StringDecoder.Decode("pap}tt|w]i~{ob2p{|svq xght", 34111));
			ISimpleTableReference tableRef = factory.CreateSimpleTableReference(entity, JetBrains.Annotations.StringDecoder.Decode("ʷʽ͉̀̀˖ʼ˦i˵˥˾^ˢ̡˥", 32069));
			// The projection has five operands. Readers of this query's rows need one more column
			// than for queries 1 to 5.
			IAttributeExpression expression = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("қџҕԌҍӜ҄ҌYґ\u0383P҃҈҂҈ӵS", 42854)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("ثڨڨڡۮٝج]ؤٮؿRٯگ٭گ۩L٥٪٪", 35141)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("ҿүԳԱհԤւԪԧYԬզրO֨ժ֢թԵC԰֥֢֣ԭ", 57884)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("\u0812ࠖ࠘ࠗࡂࠕ࠙ࠗࠐࠆࠤءࠟࠥࠞࠟ", 3726)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("菍醃鎃鎌鎋鱄鑃闈錅镃鎅鎊飒鎗鏃鎝鏐鏑鎍鬕", 1541)), tableRef));
			// The filter is still a single integer equality on parameter 0, so callers supply one
			// value here as well.
			leixbislsad_vo9aucx = factory.CreateSelectQuery(expression, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("广库慜戇捩挞护愌扴草扳扲扨戝扢摳批扽扥扪扢扬", 3726)), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.StringDecoder.Decode("饱馠餒鋰餰館饔驼骾餄饡餟馦馰齓餾餆餀", 40227), 0)), null);
			dh4sp856 = model;
			return leixbislsad_vo9aucx;
		}

		/// <summary>
		/// Same pattern, cached in g0537jz3dwnim9wrubl. At seven projected attributes, this is the
		/// widest of the seven queries.
		/// </summary>
		private static ISelectQuery GetSelectQuery7(IModel model, IStructuredQueryFactory factory)
		{
			if (g0537jz3dwnim9wrubl != null && model == dh4sp856)
			{
				return g0537jz3dwnim9wrubl;
			}
			IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.StringDecoder.Decode("pap}tt|w]i~{ob2p{|svq iicrth", 12200));
			ISimpleTableReference tableRef = factory.CreateSimpleTableReference(entity, JetBrains.Annotations.StringDecoder.Decode("ӱӻӺӻԂӳӷӵӮӴӚӉ", 23124));
			// The seven operands are passed in one call and kept in that order. Adding or removing
			// one changes the column count that callers of this query see.
			IAttributeExpression expression = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("֧֛֤֙֡֡\u05fa֡֜ԝ֣֡\u058b֮֩֡֬֯ԀѮԳ", 38906)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("ڤ٪٭۞ڧ٥ۧڰۨݩت\u06dd٫ڱ۫١ۨ٥٭۞ڟ", 49507)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("л͛̀͢κͅят\u05c8֩֫։\u05ca,ؘث", 2354)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode(":ݚ,5'!ෆ\u0c68\u0d8bዄᐔ⫝̸⏚㦝\u498aꎔꋄ좋", 42854)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("\u1af8ᵖᵕᵐ\u1955᱃ḡἚᵆᵍᵃᵜᴑᵟᴵᶊ⅗", 35141)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("ͫ;:<<?:!+.<%5=>", 3726)), tableRef), factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("䎛䏂䏖䎒䎑䎑䏊䏐䏚䎓䏍䏌", 1541)), tableRef));
			// The query keeps the single-parameter equality filter and the null final argument,
			// matching the other six methods.
			g0537jz3dwnim9wrubl = factory.CreateSelectQuery(expression, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.StringDecoder.Decode("ߤ߬߭ߴࠗߩߦࠟࠢߤ", 3726)), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.StringDecoder.Decode("׮׶\u05f9\u05f8\u05fb׳_íׯ׵\u05ed׾\u05fb", 40227), 0)), null);
			// Each of the seven methods ends by writing the shared field. Whichever method builds
			// last decides the model that later cache checks compare against, including the checks
			// in the other six methods.
			dh4sp856 = model;
			return g0537jz3dwnim9wrubl;
		}
	}
}
