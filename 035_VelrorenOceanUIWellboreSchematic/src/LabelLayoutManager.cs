/*
 * Positions a label track's visible, unanchored labels vertically so each sits near the point it
 * annotates without overlapping, and in trajectory views moves and optionally rotates every label
 * onto the drawn well path. OptimizeLayout runs DoLayout three times. Each run sorts labels by
 * their stored attach Y, spreads them evenly over the viewport, then snaps them toward their items
 * until a pass moves nothing. It then writes the new attach Y back, so the next run sorts on it.
 * Do2DLayout runs last and visits every child, including labels the sorting step filters out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using SMath = System.Math;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// LabelLayoutManager class is a static internal class that is used to perform the automatic label layout for a LabelTrack object.
    /// </summary>
    internal static class LabelLayoutManager
    {
        /// <summary>
        /// Called by LabelTrack during arrange and when auto layout is switched on. The results of
        /// the three DoLayout calls are ignored; repeating the call lets the sort order, which
        /// depends on the ItemAttachY written by the previous run, settle.
        /// </summary>
        internal static void OptimizeLayout(LabelTrack labelTrack)
        {

            foreach (WellboreLabel label in labelTrack.Children)
            {
                label.UpdatePositions();
            }


            DoLayout(labelTrack);
            DoLayout(labelTrack);
            DoLayout(labelTrack);
            // The 2D mapping applies only in trajectory view; other views keep the vertical layout
            // computed above.
            if (!labelTrack.Wellbore.IsTrajectoryView)
            {
                return;
            }
            Do2DLayout(labelTrack);
        }

        /// <summary>
        /// Returns true when any label's ItemAttachY changed in this run, which changes the order
        /// the next run sorts into.
        /// </summary>
        private static bool DoLayout(LabelTrack labelTrack)
        {
            WellboreLabel[] sortedLabels = GetSortedLabels(labelTrack);


            SpreadLayout(labelTrack, sortedLabels);


            // Runs at most one pass per label. Each pass walks from the deepest label upward, so
            // when a label is snapped, the label below it already has its position for this pass.
            for (int i = 0; i < sortedLabels.Length; i++)
            {
                bool doLayoutAgain = true;
                for (int j = sortedLabels.Length - 1; j >= 0; j--)
                {
                    // The flag stays true only if no label moved during the pass; layout has then
                    // converged and the loop stops early.
                    doLayoutAgain &= !SnapToNearestLabel(labelTrack, sortedLabels, j);
                }
                if (doLayoutAgain)
                {
                    break;
                }
            }

            bool layoutDiffers = false;

            // Copies the snapped attach Y into ItemAttachY, which LabelDepthComparer sorts on and
            // SnapToNearestLabel aims for in the next run.
            for (int i = 0; i < sortedLabels.Length; i++)
            {
                if (sortedLabels[i].ItemAttachY != sortedLabels[i].ItemAttachPoint.Y)
                {
                    sortedLabels[i].ItemAttachY = sortedLabels[i].ItemAttachPoint.Y;
                    layoutDiffers = true;

                }
            }
            return layoutDiffers;
        }

        /// <summary>
        /// Gives every label the same gap so the first label starts at the viewport top and the
        /// last ends at the viewport bottom; an empty array leaves everything unchanged.
        /// </summary>
        private static void SpreadLayout(LabelTrack labelTrack, WellboreLabel[] sortedLabels)
        {
            int labelCount = sortedLabels.Length;
            if (labelCount <= 0)
            {
                return;
            }

            double labelHeight = 0;
            foreach (WellboreLabel label in sortedLabels)
            {
                // Each label's stacked height includes its shadow and one padding gap; the gap
                // after the last label is removed below because no label follows it.
                labelHeight += label.DesiredSize.Height + label.ShadowOffset.Height + labelTrack.VerticalPadding;
            }

            labelHeight -= labelTrack.VerticalPadding;
            double yy = labelTrack.ViewPort.Top;

            double shiftY = 0;
            if (labelCount > 1)
            {
                // This is the extra gap between consecutive labels; it is negative when the labels
                // need more room than the viewport, which makes them overlap. Example: viewport
                // height 100 and two labels 20 high with shadow 3 and padding 1 give a total of 47
                // and a gap of 53, so the labels start at Top and Top + 77, and the second ends
                // with its shadow at Top + 100.
                shiftY = (labelTrack.ViewPort.Height - labelHeight) / (labelCount - 1);
            }
            for (int i = 0; i < sortedLabels.Length; i++)
            {
                WellboreLabel label = sortedLabels[i];
                if (labelCount == 1)
                {
                    // A single label is centred in the viewport instead.
                    double desiredItemY = labelTrack.ViewPort.Top + (labelTrack.ViewPort.Height - label.DesiredSize.Height) / 2;

                    label.Location = new Point(label.Location.X, desiredItemY);
                }
                else
                {
                    label.Location = new Point(label.Location.X, yy);
                    yy += label.DesiredSize.Height + shiftY + label.ShadowOffset.Height + labelTrack.VerticalPadding;
                }
            }
        }

        /// <summary>
        /// Orders labels top to bottom by stored attach Y and breaks ties by item attach X; a null
        /// label sorts before any other, and a label compared with itself returns 0.
        /// </summary>
        internal class LabelDepthComparer : IComparer<WellboreLabel>
        {
            public int Compare(WellboreLabel label1, WellboreLabel label2)
            {
                if (label1 == label2)
                {
                    return 0;
                }
                if (label1 == null)
                {
                    return -1;
                }
                if (label2 == null)
                {
                    return 1;
                }


                int result = (label1.ItemAttachY.CompareTo(label2.ItemAttachY));
                if (result != 0)
                {
                    return result;
                }
                return label1.ItemAttachPoint.X.CompareTo(label2.ItemAttachPoint.X);
            }
        }

        /// <summary>
        /// Looks up the trajectory inclination at the depth shown at screen y and converts it from
        /// degrees to radians.
        /// </summary>
        private static double GetInclination(LabelTrack labelTrack, double y)
        {
            return Math.PI * labelTrack.Wellbore.Trajectory.GetInclinationFromMD(labelTrack.Wellbore.Transform.ToDepth(y)) / 180;
        }

        /// <summary>
        /// Returns the effective height of a label for spacing. Normally this is its desired
        /// height. With rotated labels in a trajectory view, and a label below it, it also adds the
        /// vertical reach of the next label as it tilts relative to this one.
        /// </summary>
        private static double CalcLabelHeight(LabelTrack labelTrack, WellboreLabel[] sortedLabels, int index)
        {
            double itemLabelHeight = sortedLabels[index].DesiredSize.Height;
            if (labelTrack.Wellbore.IsRotateLabel && labelTrack.Wellbore.IsTrajectoryView)
            {
                if (index < sortedLabels.Length - 1)
                {
                    double diffY = 0;
                    Point label1FarPoint = new Point(sortedLabels[index + 1].Location.X, sortedLabels[index + 1].ItemAttachPoint.Y - sortedLabels[index].DesiredSize.Height / 2 - diffY);
                    Point label2Point = new Point(sortedLabels[index + 1].Location.X, sortedLabels[index + 1].ItemAttachPoint.Y);

                    double angle1 = GetInclination(labelTrack, label1FarPoint.Y);
                    // This is the change in inclination between a point half this label's height
                    // above the next label's attach Y and that attach Y itself.
                    double angle2 = GetInclination(labelTrack, label2Point.Y) - angle1;
                    if (angle2 > 0)
                    {
                        // Example: a change of 30 degrees and a next label 80 wide add sin(30°) *
                        // 80 = 40 to the height; a zero or negative change adds nothing.
                        diffY = Math.Sin(angle2) * sortedLabels[index + 1].DesiredSize.Width;
                    }

                    itemLabelHeight += diffY;
                }
            }
            return itemLabelHeight;
        }

        /// <summary>
        /// Moves the label at index toward its item, bounded by its neighbours, then recomputes its
        /// item attach point. It returns whether the label's top moved, which DoLayout uses to
        /// decide on another pass.
        /// </summary>
        private static bool SnapToNearestLabel(LabelTrack labelTrack, WellboreLabel[] sortedLabels,  int index)
        {
            WellboreLabel label = sortedLabels[index];
            double oldY = label.Location.Y;


            double itemLabelHeight = CalcLabelHeight(labelTrack, sortedLabels, index);
            double itemLabelHeight_Half = itemLabelHeight / 2.0;
            // This is the offset from the label top to its attach point: half the effective height
            // plus half the horizontal distance between the item and label attach points, so
            // labels far from their items sit higher.
            double corrY = itemLabelHeight_Half + Math.Abs(label.ItemAttachPoint.X - label.LabelAttachPoint.X) / 2.0;

            // The label is repositioned only if it is the last one or does not overlap the next
            // label's top; an overlapping label keeps its place this pass and only its attach
            // point is refreshed.
            if (sortedLabels.Length <= index + 1 || label.Location.Y + itemLabelHeight <= sortedLabels[index + 1].Location.Y)
            {
                double shiftY = label.ShadowOffset.Height + labelTrack.VerticalPadding;
                // The lower limit for the label's bottom is the viewport bottom for the last
                // label; for any other label it is the next label's top less this label's shadow
                // and padding.
                double maxY = (sortedLabels.Length <= index + 1) ? labelTrack.ViewPort.Bottom : (sortedLabels[index + 1].Location.Y - shiftY);
                double minY;
                if (index == 0)
                {
                    double labelsHeightInWellbore = 0.0;
                    foreach (WellboreLabel wl in sortedLabels)
                    {
                        labelsHeightInWellbore += wl.DesiredSize.Height + shiftY;
                    }
                    if (labelsHeightInWellbore > 0)
                    {
                        //additional shift back end of label  
                        labelsHeightInWellbore -= labelTrack.VerticalPadding;
                    }
                    // For the first label, the floor is the smaller of two values: its minimum
                    // attach Y less the offset, and the space left over when all labels are
                    // stacked with shadows and padding.
                    minY =  Math.Min(label.MinItemAttachY - corrY, labelTrack.ViewPort.Height - labelsHeightInWellbore);
                }
                else
                {
                    // Every later label must start below the previous label's bottom plus shadow
                    // and padding.
                    minY = sortedLabels[index - 1].Location.Y + sortedLabels[index - 1].DesiredSize.Height + shiftY;
                }

                // Aims the label so its attach point meets ItemAttachY and caps it so it ends
                // above maxY; minY is applied last and wins any conflict. Example: ItemAttachY
                // 150, corrY 15, maxY 160, height 20 and minY 100 give min(135, 140) = 135, then
                // max(135, 100) = 135.
                double locY = Math.Max(Math.Min(label.ItemAttachY - corrY, maxY - itemLabelHeight), minY);
                label.Location = new Point(label.Location.X, locY);
            }

            double itemAttachY = label.Location.Y;
            // Labels not attached at the top connect at the offset point rather than at their top
            // edge.
            if (!label.IsAttachTop)
            {
                itemAttachY += corrY;
            }
            // Clamps the attach Y to the item's allowed range; the maximum is checked last, so it
            // wins if the range is inverted.
            if (itemAttachY < label.MinItemAttachY)
            {
                itemAttachY = label.MinItemAttachY;
            }
            if (itemAttachY > label.MaxItemAttachY)
            {
                itemAttachY = label.MaxItemAttachY;
            }

            double itemAttachX = label.GetItemAttachPointX(itemAttachY);
            label.ItemAttachPoint = new Point(itemAttachX, itemAttachY);

            return label.Location.Y != oldY;
        }

        /// <summary>
        /// Collects the labels that take part in layout, skipping collapsed labels, labels whose
        /// item hides its label, invisible labels and anchored labels, and sorts them with
        /// LabelDepthComparer.
        /// </summary>
        private static WellboreLabel[] GetSortedLabels(LabelTrack labelTrack)
        {
            List<WellboreLabel> sortedList = new List<WellboreLabel>(labelTrack.Children.Count);

            for (int i = 0; i < labelTrack.Children.Count; ++i)
            {
                WellboreLabel label = labelTrack.Children[i] as WellboreLabel;
                // Clears any rotation from an earlier Do2DLayout on every child, including the
                // ones skipped below.
                label.RenderTransform = null;
                if (label.Visibility == Visibility.Collapsed)
                {
                    continue;
                }
                if (label.Item != null)
                {
                    if (!label.Item.IsLabelVisible)
                    {
                        continue;
                    }
                }
                if ((!label.Visible) || (label.IsAnchored))
                {
                    continue;
                }
                sortedList.Add(label);
            }

            WellboreLabel[] sortedArray = sortedList.ToArray();
            Array.Sort(sortedArray, new LabelDepthComparer());
            return sortedArray;
        }

        /// <summary>
        /// Maps each label from the straight wellbore layout onto the trajectory view. The label's
        /// attach point keeps its horizontal distance from the zero-radius line, rotated by the
        /// local inclination around the mapped centre point. Labels with no matching 2D triangle
        /// are left unchanged.
        /// </summary>
        private static void Do2DLayout(LabelTrack labelTrack)
        {
            foreach (WellboreLabel label in labelTrack.Children)
            {
                label.IsAttachLabelTopBottom = false;

                WellboreTransform.Transform2DTriangle trans2D = labelTrack.Wellbore.Transform.FindTransform2DTriangle(label.ItemAttachPoint);
                if (trans2D != null)
                {
                    Point itemAttachPoint = trans2D.Transform.Transform(label.ItemAttachPoint);

                    Point xShiftPoint = new Point(labelTrack.Wellbore.Transform.ToXWellbore(0), label.LabelAttachPoint.Y);
                    Point newItemAttachPoint = labelTrack.Wellbore.ToTrajectoryViewFromWellbore(xShiftPoint);

                    // This is the horizontal offset of the label attach point from the zero-radius
                    // x at the same y, so its Y component is zero.
                    Vector vec = label.LabelAttachPoint - xShiftPoint;
                    double itemAttachMd = labelTrack.Wellbore.Transform.ToDepth(label.ItemAttachPoint.Y);

                    double itemAngle = trans2D.Inclination;
                    double itemAngleInRadian = Math.PI * itemAngle / 180.0;

                    // Rotates the offset by the inclination. Y must be set first because it reads
                    // X before X is overwritten. Example: 60 degrees and an offset of 50 give (25,
                    // -43.3).
                    vec.Y = -Math.Sin(itemAngleInRadian) * vec.X;
                    vec.X = Math.Cos(itemAngleInRadian) * vec.X;
                    // Turns the target position for the label attach point into the shift applied
                    // to Location.
                    vec = newItemAttachPoint + vec - label.LabelAttachPoint;
                    label.Location += vec;
                    
                    // With rotated labels, the label turns by the negative inclination around its
                    // attach point, expressed relative to its top-left Location.
                    label.RenderTransform = labelTrack.Wellbore.IsRotateLabel ? new RotateTransform(-itemAngle, label.LabelAttachPoint.X - label.Location.X, label.LabelAttachPoint.Y - label.Location.Y) : null;

                    label.ItemAttachPoint = itemAttachPoint;
                }
            }
        }
    }
}
