/*
 * Defines one final, class-scoped entity, gives it attributes, keys and relationships, and
 * registers it on the model. A single private method does all of this in a fixed order. It creates
 * the entity under a parent that GetEntity returns, then sets thirty-three optional attributes,
 * then a primary key and nine foreign keys, then six composition relationships, and finally calls
 * AddEntity. The order matters because each step reads what the step before it built: keys fetch
 * attributes with GetAttribute, and relationships index into ForeignKeys. Items point at each
 * other by repeating the same dh17u8.mf5ztghr call, such as the one with 1541 that names both the
 * primary key and its attribute.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// The parent entity that GetEntity finds through the call with 922 must already be in the
		/// model before this method runs. It is fetched three times: as the parent in the
		/// constructor, then for its Attributes and its Relationships, which go next to the new
		/// lists. In SetKeys, the primary key wraps the single attribute from the 1541 call, and
		/// the second key list is empty. The first two foreign keys and the last one use the 42854,
		/// 35141 and 3726 calls. None of these is among the thirty-three attribute calls made here.
		/// The parent's attribute list is the only other attribute source this method passes on.
		/// </summary>
		private void hozwukpcfhny5vxi485zk8df3()
		{
			// The name comes from the call with 4359, the same call AddEntity uses at the end, so
			// the name and the registration key are built from one argument pair. The parent is
			// the entity found by GetEntity. The false flag, the empty string, the FINAL modifier
			// and the CLASS scope are fixed here and do not come from data. The variable is
			// already typed as EntityDefinitionBase, so the later SetAttributes, SetKeys and
			// SetRelationships calls all act on this one object.
			EntityDefinitionBase entityDefinition1 = (EntityDefinitionBase)new Seabed_510_2013_MetaModel.Entity((IModel) this, dh17u8.mf5ztghr("", 4359), this.GetEntity(dh17u8.mf5ztghr("ϛόυϟϫϯϳϪϷϿϴϮ", 922)), false, "", EntityModifier.FINAL, EntityScope.CLASS);
			// Every one of the thirty-three attributes is OPTIONAL and ends its object array with
			// ChangeableType.OPTIONAL. Every array starts with the 29925 call and 0, and has the
			// 8199 call second to last. Most INTEGER attributes carry a six-element array that
			// adds the 2165 and 43434 calls. The last six INTEGER attributes carry only four
			// elements, and these six are the ones the third to eighth foreign keys point at. For
			// example, the attribute from the 26327 call is INTEGER, has an empty description and
			// a four-element array, and is wrapped by the foreign key from the 33686 call. That
			// key is ForeignKeys[2], and the first relationship uses it.
			entityDefinition1.SetAttributes(new IAttributeDefinition[]
      {
        new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 15543), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 55553), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 52107), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 31191), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 11606), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 19675), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 60254), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 16547), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 62180), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 52554), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 33823), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 55512), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 38256), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 42745), new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 45732), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 64740), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 2632), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 38247), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 33871), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 21475), new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 39885), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 1454), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 54175), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 53447), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 12490), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 19721), new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 20131), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("ąģĤĠĳįĥŶķĤĳŶĿĸĦģĢŶĿĸŶĤĳĠĳĤĥĳŶĹĤĲĳĤ", 342), new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 30296), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 12965), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 44803), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 12475), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 29809), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 22066), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 63353), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 28995), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 2013), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 57102), new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 49433), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 39502), new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 11186), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 3031), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 8347), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 62156), new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 60403), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 4588), new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 60597), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 59432), new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 5333), QueryDataTypes.INTEGER, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 14588), new object[6]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 2165),
        (object) dh17u8.mf5ztghr("", 43434),
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 21996), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 26566), new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 26327), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 27282), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 28144), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 44189), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 25478), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      }), new Seabed_510_2013_MetaModel.Attribute((IEntityDefinition) entityDefinition1, dh17u8.mf5ztghr("", 12662), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
      {
        (object) dh17u8.mf5ztghr("", 29925),
        (object) 0,
        (object) dh17u8.mf5ztghr("", 8199),
        (object) ChangeableType.OPTIONAL
      })
      }, this.GetEntity(dh17u8.mf5ztghr("ϛόυϟϫϯϳϪϷϿϴϮ", 922)).Attributes);
			((EntityDefinitionBase)entityDefinition1).SetKeys((IEntityKey)new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[1]
      {
        entityDefinition1.GetAttribute(dh17u8.mf5ztghr("", 1541))
      }), new IEntityKey[0], new IEntityKey[9]
      {
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 24167), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entityDefinition1.GetAttribute(dh17u8.mf5ztghr("", 42854))
        }),
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 62833), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entityDefinition1.GetAttribute(dh17u8.mf5ztghr("", 35141))
        }),
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 33686), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entityDefinition1.GetAttribute(dh17u8.mf5ztghr("", 26327))
        }),
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 5978), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entityDefinition1.GetAttribute(dh17u8.mf5ztghr("", 27282))
        }),
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 42005), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entityDefinition1.GetAttribute(dh17u8.mf5ztghr("", 28144))
        }),
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 19737), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entityDefinition1.GetAttribute(dh17u8.mf5ztghr("", 44189))
        }),
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 44962), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entityDefinition1.GetAttribute(dh17u8.mf5ztghr("", 25478))
        }),
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 52584), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entityDefinition1.GetAttribute(dh17u8.mf5ztghr("", 12662))
        }),
        (IEntityKey) new Seabed_510_2013_MetaModel.EntityKey(dh17u8.mf5ztghr("", 61531), EntityKeyType.FOREIGN, new IAttributeDefinition[1]
        {
          entityDefinition1.GetAttribute(dh17u8.mf5ztghr("", 3726))
        })
      });
			((EntityDefinitionBase)entityDefinition1).SetRelationships(new IRelationship[]
      {
        new Seabed_510_2013_MetaModel.Relationship((IModel) this, dh17u8.mf5ztghr("", 33686), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, (IEntityDefinition) entityDefinition1, entityDefinition1.ForeignKeys[2], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 5265), dh17u8.mf5ztghr("", 1541), false, true), new Seabed_510_2013_MetaModel.Relationship((IModel) this, dh17u8.mf5ztghr("", 5978), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, (IEntityDefinition) entityDefinition1, entityDefinition1.ForeignKeys[3], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 24176), dh17u8.mf5ztghr("", 1541), false, true), new Seabed_510_2013_MetaModel.Relationship((IModel) this, dh17u8.mf5ztghr("", 42005), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, (IEntityDefinition) entityDefinition1, entityDefinition1.ForeignKeys[4], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 11879), dh17u8.mf5ztghr("", 1541), false, true), new Seabed_510_2013_MetaModel.Relationship((IModel) this, dh17u8.mf5ztghr("", 19737), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, (IEntityDefinition) entityDefinition1, entityDefinition1.ForeignKeys[5], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 21554), dh17u8.mf5ztghr("", 1541), false, true), new Seabed_510_2013_MetaModel.Relationship((IModel) this, dh17u8.mf5ztghr("", 44962), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, (IEntityDefinition) entityDefinition1, entityDefinition1.ForeignKeys[6], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("ǈǟǖǁǬǨǽǝǻǨǧǺǯǬǻǆǹǽǠǦǧǺ", 393), dh17u8.mf5ztghr("", 1541), false, true), new Seabed_510_2013_MetaModel.Relationship((IModel) this, dh17u8.mf5ztghr("", 52584), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, (IEntityDefinition) entityDefinition1, entityDefinition1.ForeignKeys[7], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 4491), dh17u8.mf5ztghr("", 1541), false, true)
      }, this.GetEntity(dh17u8.mf5ztghr("ϛόυϟϫϯϳϪϷϿϴϮ", 922)).Relationships);
			// Registration comes last, so the entity enters the model complete, with its six
			// relationships already set. Each relationship is a COMPOSITION, with ZERO_OR_MORE on
			// one end and ZERO_OR_ONE on the other. Each one takes its name from the same call as
			// its foreign key, uses the 1541 call that also names the primary key, and ends with
			// false and then true. They use ForeignKeys[2] through ForeignKeys[7] by position, so
			// reordering the nine-key array would pair relationships with the wrong keys.
			// ForeignKeys[0], [1] and [8] have no relationship here. The parent's relationships
			// are passed alongside the new ones.
			this.AddEntity(dh17u8.mf5ztghr("", 4359), (IEntityDefinition)entityDefinition1);
		}
	}
}
