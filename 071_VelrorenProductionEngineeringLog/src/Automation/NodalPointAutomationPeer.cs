using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Northwoods.Go;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.LogicalNetwork;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;
using Velroren.Production.Engineering.LogicalNetwork.Automation;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.LogicalNetwork.Automation
{
    /// <summary>
    /// Represents a NodalPointCallout as an automation element for testing purposes.
    /// NodalPointCallout is annotations on connections at analysis points that need to be exposed for automation.
    /// </summary>
    public class NodalPointAutomationPeer : AutomationPeer
    {
        private readonly LogicalNetworkView _owner;
        private readonly DurableId _elementId;
        private readonly NodalPointCallout _nodalPoint;
        private readonly AutomationPeer _parentPeer;
        private readonly string _cachedAutomationId; // Cache the ID once calculated

        /// <summary>
        /// The ID is fixed at construction, and the counter dictionary is shared with node and link
        /// peers when the parent passes it in.
        /// </summary>
        public NodalPointAutomationPeer(
            LogicalNetworkView owner, 
            DurableId elementId, 
            NodalPointCallout nodalPoint,
            AutomationPeer parentPeer,
            Dictionary<string, int> automationIdCounts = null)
        {
            _owner = owner ?? throw new ArgumentNullException(nameof(owner));
            _elementId = elementId ?? throw new ArgumentNullException(nameof(elementId));
            _nodalPoint = nodalPoint ?? throw new ArgumentNullException(nameof(nodalPoint));
            _parentPeer = parentPeer;
            // Calculate and cache the AutomationId immediately to prevent recalculation
            _cachedAutomationId = CalculateAutomationId(automationIdCounts ?? new Dictionary<string, int>());
        }

        /// <summary>
        /// This uses the same scheme as network elements, but callouts without text fall back to
        /// "NodalPoint". So untitled callouts become "automation_NodalPoint_1", then "_2", and so
        /// on, unless the bare key was already taken.
        /// </summary>
        private string CalculateAutomationId(Dictionary<string, int> automationIdCounts)
        {
            try
            {
                // Use the nodal point text as primary identifier if available
                string baseId;
                if (!string.IsNullOrWhiteSpace(_nodalPoint.Text))
                {
                    baseId = _nodalPoint.Text;
                }
                else
                {
                    // Fallback to a generic NodalPoint identifier
                    baseId = "NodalPoint";
                }
                
                // Clean the ID to make it more automation-friendly (remove invalid characters)
                string cleanId = baseId.Replace(" ", "_").Replace("/", "_").Replace("\\", "_");
                string baseKey = "automation_" + cleanId;
                
                // Handle duplicates by adding a counter suffix
                if (automationIdCounts.ContainsKey(baseKey))
                {
                    // The stored count is the last suffix issued, so incrementing it gives the
                    // next number.
                    automationIdCounts[baseKey]++;
                    return $"{baseKey}_{automationIdCounts[baseKey]}";
                }
                else
                {
                    // For the first occurrence, check if the base text has content
                    bool hasText = !string.IsNullOrWhiteSpace(_nodalPoint.Text);
                    
                    if (hasText)
                    {
                        // First occurrence with actual text - use key as-is
                        automationIdCounts[baseKey] = 0; // Track that this key is used
                        // A counter of 0 records that the bare key is taken, so the first
                        // duplicate gets "_1".
                        return baseKey;
                    }
                    else
                    {
                        // No text content - ensure uniqueness by starting from 1
                        automationIdCounts[baseKey] = 1;
                        return baseKey + "_1";
                    }
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error($"NodalPointAutomationPeer.CalculateAutomationId failed for element {_elementId}: {ex.Message}", ex);
                // If computing the ID fails, the durable ID is used instead, without touching the
                // counters.
                return $"automation_nodalpoint_{_elementId}";
            }
        }

        protected override string GetNameCore()
        {
            try
            {
                // Use nodal point text as the primary name
                return _nodalPoint.Text ?? string.Empty;
            }
            catch (Exception ex)
            {
                NuLogger.Error($"NodalPointAutomationPeer.GetNameCore failed for element {_elementId}: {ex.Message}", ex);
                return string.Empty;
            }
        }

        protected override string GetAutomationIdCore()
        {
            // Return the cached ID that was calculated in the constructor
            return _cachedAutomationId;
        }

        protected override string GetItemTypeCore()
        {
            // These values are fixed strings, so tests can filter callouts by them regardless of
            // the callout's text.
            return "NodalPoint";
        }

        protected override string GetClassNameCore()
        {
            return "NodalAnalysisPoint";
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        protected override Rect GetBoundingRectangleCore()
        {
            try
            {
                if (_owner.WindowsFormsHostControl == null || _owner.WindowsFormsHostControl.Child == null)
                    return Rect.Empty;

                // Get the canvas from the WindowsFormsHost
                Canvas canvas = _owner.WindowsFormsHostControl.Child as Canvas;
                // An empty rect is returned while the host, its child, or a visible canvas is
                // unavailable.
                if (canvas == null || !canvas.Visible)
                    return Rect.Empty;

                // NodalPointCallout extends GoComment which has Bounds
                System.Drawing.RectangleF canvasBounds = _nodalPoint.Bounds;

                // Convert canvas coordinates to screen coordinates accounting for zoom and pan
                return ConvertCanvasToScreenRect(canvas, canvasBounds);
            }
            catch (Exception ex)
            {
                NuLogger.Error($"NodalPointAutomationPeer.GetBoundingRectangleCore failed for element {_elementId}: {ex.Message}", ex);
                return Rect.Empty;
            }
        }

        /// <summary>
        /// This uses the same document-to-screen mapping as for network elements: (doc −
        /// DocPosition) × DocScale, with the corner passed through PointToScreen and the size
        /// scaled only.
        /// </summary>
        private Rect ConvertCanvasToScreenRect(Canvas canvas, System.Drawing.RectangleF canvasBounds)
        {
            try
            {
                // Get canvas zoom and pan settings
                float zoom = canvas.DocScale;
                System.Drawing.PointF pan = canvas.DocPosition;

                // Convert from canvas coordinates to client coordinates within the canvas
                float clientX = (canvasBounds.X - pan.X) * zoom;
                float clientY = (canvasBounds.Y - pan.Y) * zoom;
                float clientWidth = canvasBounds.Width * zoom;
                float clientHeight = canvasBounds.Height * zoom;

                // Convert to screen coordinates
                System.Drawing.Point clientTopLeft = new System.Drawing.Point((int)clientX, (int)clientY);
                System.Drawing.Point screenTopLeft = canvas.PointToScreen(clientTopLeft);

                return new Rect(
                    screenTopLeft.X,
                    screenTopLeft.Y,
                    clientWidth,
                    clientHeight
                );
            }
            catch (Exception ex)
            {
                NuLogger.Error($"NodalPointAutomationPeer.ConvertCanvasToScreenRect failed for element {_elementId}: {ex.Message}", ex);
                return Rect.Empty;
            }
        }

        protected override bool IsContentElementCore()
        {
            // NodalPointCallout is an interactive network element (annotation on connection)
            return true;
        }

        protected override bool IsControlElementCore()
        {
            // NodalPointCallout is an interactive domain element
            return true;
        }

        protected override bool IsKeyboardFocusableCore()
        {
            return false; // Usually not keyboard focusable, mostly mouse-driven
        }

        protected override bool IsEnabledCore()
        {
            return true;
        }

        protected override bool IsPasswordCore()
        {
            return false;
        }

        protected override bool IsRequiredForFormCore()
        {
            return false;
        }

        protected override bool IsOffscreenCore()
        {
            return false; // Keep simple - assume all elements are onscreen
        }

        protected override bool HasKeyboardFocusCore()
        {
            return false;
        }

        protected override AutomationOrientation GetOrientationCore()
        {
            return AutomationOrientation.None;
        }

        protected override string GetItemStatusCore()
        {
            return string.Empty;
        }

        protected override string GetHelpTextCore()
        {
            return string.Empty;
        }

        protected override string GetAcceleratorKeyCore()
        {
            return string.Empty;
        }

        protected override string GetAccessKeyCore()
        {
            return string.Empty;
        }

        protected override AutomationPeer GetLabeledByCore()
        {
            return null;
        }

        protected override void SetFocusCore()
        {
        }

        /// <summary>
        /// The click point is the centre of the bounds, or NaN,NaN when the bounds are empty.
        /// </summary>
        protected override Point GetClickablePointCore()
        {
            try
            {
                Rect boundingRect = GetBoundingRectangle();
                if (boundingRect != Rect.Empty)
                {
                    // Return the center of the bounding rectangle
                    return new Point(
                        boundingRect.Left + (boundingRect.Width / 2),
                        boundingRect.Top + (boundingRect.Height / 2)
                    );
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error($"NodalPointAutomationPeer.GetClickablePointCore failed for element {_elementId}: {ex.Message}", ex);
            }

            return new Point(double.NaN, double.NaN);
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            // Keep this simple - NodalPointCallout doesn't implement complex automation patterns
            // It's more like a visual annotation element that needs basic identification and location information
            return null;
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            // NodalPointCallout is exposed as a visual element without child presentations
            return null;
        }
    }
}
