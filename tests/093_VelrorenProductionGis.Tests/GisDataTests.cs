using System;
using System.Collections.Generic;
using System.Xml;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Utilities;
using Xunit;

namespace Velroren.Production.Gis.Tests
{
    public class GisDataTests
    {
        private static readonly Field NameField = new Field { Name = "Name", Type = FieldType.STRING };
        private static readonly Field ShapeField = new Field { Name = "Shape", Type = FieldType.SHAPE };

        private static ShapeRecord PointRecord(string name, double x, double y)
        {
            ShapeRecord record = new ShapeRecord();
            record.AddField(NameField);
            record.AddField(ShapeField);
            record.SetValue(NameField, name);
            record.SetValue(ShapeField, new Point(x, y));
            return record;
        }

        [Fact]
        public void ShapeRecordSetCollectsPointsFindsThemAndTellsListeners()
        {
            ShapeRecordSet set = new ShapeRecordSet();
            List<int> added = new List<int>();
            set.OnShapeRecordSetRecordAdded += (s, e) => added.Add(e.Index);

            set.Add(PointRecord("W1", 2, 5));
            set.Add(PointRecord("W2", 7, 1));

            Assert.Equal(2, set.Count);
            Assert.Equal(ShapeType.POINT, set.ShapeType);
            Assert.Equal(new[] { 2d, 1d, 7d, 5d }, new[] { set.Extent.Minx, set.Extent.Miny, set.Extent.Maxx, set.Extent.Maxy });
            Assert.Equal(2, added.Count);
            IRecord found = set.Find(new FieldValue(NameField, "W2"));
            Assert.Equal(7, ((Point)found.GetValue(ShapeField)).X);
        }

        [Fact]
        public void NetworkEdgeWithoutShapeGetsALineBetweenItsJunctions()
        {
            NetworkSet network = new NetworkSet();
            Junction from = new Junction("J1", "Well", PointRecord("Well", 1, 1));
            Junction to = new Junction("J2", "Plant", PointRecord("Plant", 4, 5));
            ShapeRecord edgeRecord = new ShapeRecord();
            edgeRecord.AddField(ShapeField);
            Edge edge = new Edge("E1", "Line", from, to, edgeRecord);

            network.AddEdge(edge);

            Assert.Equal(2, network.JunctionCount);
            Assert.Equal(1, network.EdgeCount);
            PolyLine line = (PolyLine)edge.Value.GetValue(edge.Value.ShapeField);
            Assert.Equal(2, line.GetPoints().Count);
            Assert.Equal(new[] { 1d, 1d, 4d, 5d }, new[] { network.Extent.Minx, network.Extent.Miny, network.Extent.Maxx, network.Extent.Maxy });
            Assert.Same(edge, network.GetEdge("E1"));
            Assert.Empty(network.GetDisconnectedJunctions());
        }

        [Fact]
        public void NetworkKeepsTheOtherEdgesLinksWhenAnEdgeIsRenamedOrRemoved()
        {
            NetworkSet network = new NetworkSet();
            Junction well = new Junction("J1", "Well", PointRecord("Well", 1, 1));
            Junction manifold = new Junction("J2", "Manifold", PointRecord("Manifold", 2, 2));
            Junction plant = new Junction("J3", "Plant", PointRecord("Plant", 3, 3));
            Edge flowline = new Edge("E1", "Flowline", well, manifold, new ShapeRecord());
            flowline.Value.AddField(ShapeField);
            Edge trunkline = new Edge("E2", "Trunkline", manifold, plant, new ShapeRecord());
            trunkline.Value.AddField(ShapeField);
            network.AddEdge(flowline);
            network.AddEdge(trunkline);

            network.ChangeEdgeId(flowline, "E9");
            Assert.Equal(new object[] { "E9" }, network.GetConnectedEdges("J1").ToArray());
            network.RemoveEdge(flowline);
            Assert.Equal(new object[] { "E2" }, network.GetConnectedEdges("J2").ToArray());
            Assert.Equal(new[] { "J1" }, network.GetDisconnectedJunctions().ConvertAll(j => j.Id).ToArray());
        }

        [Fact]
        public void NetworkCloneCopiesRecordsSoTheOriginalStaysUntouched()
        {
            NetworkSet network = new NetworkSet();
            Junction from = new Junction("J1", "Well", PointRecord("Well", 1, 1));
            Junction to = new Junction("J2", "Plant", PointRecord("Plant", 4, 5));
            ShapeRecord edgeRecord = new ShapeRecord();
            edgeRecord.AddField(ShapeField);
            network.AddEdge(new Edge("E1", "Line", from, to, edgeRecord));

            NetworkSet clone = (NetworkSet)network.Clone();
            ((Junction)clone.GetJunction("J1")).Value.SetValue(ShapeField, new Point(9, 9));

            Assert.Equal(2, clone.JunctionCount);
            Assert.Equal(1, clone.EdgeCount);
            Assert.Equal(1, ((Point)from.Value.GetValue(ShapeField)).X);
        }

        [Fact]
        public void AnimationStepsRunInNumericKeyOrder()
        {
            Field year = new Field { Name = "Year", Type = FieldType.INT };
            AnimatableShapeRecordSet animation = new AnimatableShapeRecordSet();
            foreach (int key in new[] { 10, 9, 11 })
            {
                HistoricalShapeRecordSet step = new HistoricalShapeRecordSet();
                HistoricalShapeRecord record = new HistoricalShapeRecord(year);
                record.AddField(ShapeField);
                record.SetValue(year, key);
                record.SetValue(ShapeField, new Point(key, 0));
                step.Add(record);
                animation.Add(step);
            }

            animation.Reset();
            List<string> keys = new List<string>();
            while (animation.MoveNext())
            {
                keys.Add(((IHistoricalShapeRecordSet)animation.Current).HistoricalValue);
            }

            Assert.Equal(new[] { "9", "10", "11" }, keys);
            Assert.Equal(9, animation.Extent.Minx);
            Assert.Equal(11, animation.Extent.Maxx);
            Assert.Throws<Exception>(() => animation.Add(animation.Get("9")));
        }

        [Fact]
        public void AnimationStepDoesNotKeepARecordItRefuses()
        {
            Field year = new Field { Name = "Year", Type = FieldType.INT };
            HistoricalShapeRecordSet step = new HistoricalShapeRecordSet();
            foreach (int key in new[] { 10, 11 })
            {
                HistoricalShapeRecord record = new HistoricalShapeRecord(year);
                record.AddField(ShapeField);
                record.SetValue(year, key);
                record.SetValue(ShapeField, new Point(key, 0));
                if (key == 10)
                    step.Add(record);
                else
                    Assert.Throws<Exception>(() => step.Add(record));
            }

            Assert.Equal(1, step.Count);
        }

        [Fact]
        public void RecordSetCanBeWalkedAgainAndSearchedPastARecordWithoutTheValue()
        {
            ShapeRecordSet set = new ShapeRecordSet();
            set.Add(PointRecord(null, 2, 5));
            set.Add(PointRecord("W2", 7, 1));

            int walked = 0;
            foreach (ShapeRecord record in set) walked++;
            foreach (ShapeRecord record in set) walked++;

            Assert.Equal(4, walked);
            Assert.NotNull(set.Find(new FieldValue(NameField, "W2")));
        }

        [Fact]
        public void MapServiceLayerXmlReadsBackAndNeedsAFamily()
        {
            MapServiceSet set = new MapServiceSet("<Map><Layer Family=\"Esri\" Class=\"Server\" Type=\"Tiles\" Url=\"http://localhost/MapServer\" Extent=\"-10,-5,10,5\" /></Map>");

            Assert.Equal(4326, set.Crs.Code);
            Assert.Equal("http://localhost/MapServer", set.Url);
            Assert.Equal(-10, set.Extent.Minx);
            Assert.Equal(5, set.Extent.Maxy);
            Assert.Equal(set.Url, new MapServiceSet(set.ToXml()).Url);
            Exception noFamily = Assert.Throws<Exception>(() => new MapServiceSet("<Map><Layer Class=\"Server\" Url=\"u\" /></Map>"));
            Assert.Equal("No family tag", noFamily.Message);
        }

        [Fact]
        public void MapServiceLayerXmlWithATokenAndAQueryUrlReadsBack()
        {
            MapServiceSet set = new MapServiceSet("<Map><Layer Family=\"Esri\" Class=\"Server\" Type=\"Dynamic\" Token=\"t1\" Url=\"http://localhost/MapServer?f=json&amp;dpi=96\" /></Map>");

            MapServiceSet copy = new MapServiceSet(set.ToXml());

            Assert.Equal("http://localhost/MapServer?f=json&dpi=96", copy.Url);
            Assert.Equal("t1", copy.Token);
        }

        [Fact]
        public void LayerKeywordByRefKeepsThePreviousNodesValueWhereANodeLacksIt()
        {
            // The overview map reads its layer nodes this way.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Map><Layer Family=\"Esri\" /><Layer Class=\"Server\" /></Map>");
            string family = null;
            foreach (XmlNode layer in doc.GetElementsByTagName("Layer"))
            {
                GeneralMapUtilities.GetXmlLayerKeyword(layer, "Family", ref family);
            }
            Assert.Equal("Esri", family);
        }
    }
}
