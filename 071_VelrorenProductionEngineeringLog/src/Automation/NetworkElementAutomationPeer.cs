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
using Velroren.Production.Engineering.LogicalNetwork.Links;
using Velroren.Production.Engineering.LogicalNetwork.Automation;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.LogicalNetwork.Automation
{
    /// <summary>
    /// Represents a NetworkNode or NetworkLink as an automation element for testing purposes.
    /// Only NetworkNode and NetworkLink instances are exposed, not their child presentations.
    /// </summary>
    public class NetworkElementAutomationPeer : AutomationPeer
    {
        private readonly LogicalNetworkView _owner;
        private readonly DurableId _elementId;
        private readonly IPresentation _presentation;
        private readonly object _element; // Either NodeBase or LinkBase
        private readonly bool _isNode;
        private readonly AutomationPeer _parentPeer;
        private readonly string _cachedAutomationId; // Cache the ID once calculated

        /// <summary>
        /// The ID is fixed at construction, so later text changes are not reflected until the
        /// parent builds new peers.
        /// </summary>
        public NetworkElementAutomationPeer(
            LogicalNetworkView owner, 
            DurableId elementId, 
            IPresentation presentation,
            object element,
            bool isNode,
            AutomationPeer parentPeer,
            Dictionary<string, int> automationIdCounts = null)
        {
            _owner = owner ?? throw new ArgumentNullException(nameof(owner));
            _elementId = elementId ?? throw new ArgumentNullException(nameof(elementId));
            _presentation = presentation ?? throw new ArgumentNullException(nameof(presentation));
            _element = element ?? throw new ArgumentNullException(nameof(element));
            _isNode = isNode;
            _parentPeer = parentPeer;
            // Calculate and cache the AutomationId immediately to prevent recalculation
            _cachedAutomationId = CalculateAutomationId(automationIdCounts ?? new Dictionary<string, int>());
        }

        /// <summary>
        /// Spaces, forward slashes and backslashes become underscores, and "automation_" is put in
        /// front. For example, "Pump A" gives "automation_Pump_A", the next "Pump A" gives
        /// "automation_Pump_A_1", and the third gives "_2".
        /// </summary>
        private string CalculateAutomationId(Dictionary<string, int> automationIdCounts)
        {
            try
            {
                // Use the presentation text as primary identifier - this is what's visible in the UI
                string baseId;
                if (!string.IsNullOrWhiteSpace(_presentation.Text))
                {
                    baseId = _presentation.Text;
                }
                else
                {
                    // Fallback to ModelItemType if no text is available
                    baseId = _presentation.Type.ToString();
                }
                
                // Clean the ID to make it more automation-friendly (remove invalid characters)
                string cleanId = baseId.Replace(" ", "_").Replace("/", "_").Replace("\\", "_");
                string baseKey = "automation_" + cleanId;
                
                // Handle duplicates by adding a counter suffix
                if (automationIdCounts.ContainsKey(baseKey))
                {
                    // The stored value is the last suffix handed out, so the increment yields the
                    // next free number. Collisions with literal text such as "X_1" are not
                    // checked.
                    automationIdCounts[baseKey]++;
                    return $"{baseKey}_{automationIdCounts[baseKey]}";
                }
                else
                {
                    // For the first occurrence, check if the base text has content
                    bool hasText = !string.IsNullOrWhiteSpace(_presentation.Text);
                    
                    if (hasText)
                    {
                        // First occurrence with actual text - use key as-is
                        automationIdCounts[baseKey] = 0; // Track that this key is used
                        // A counter of 0 marks a bare key that has been used, so the next
                        // duplicate gets suffix 1.
                        return baseKey;
                    }
                    else
                    {
                        // No text content - ensure uniqueness by starting from 1
                        automationIdCounts[baseKey] = 1;
                        // Elements without text fall back to the type name, so each gets a suffix
                        // from the start. For example, three untitled items of one type get _1, _2
                        // and _3.
                        return baseKey + "_1";
                    }
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error($"NetworkElementAutomationPeer.CalculateAutomationId failed for element {_elementId}: {ex.Message}", ex);
                // If computing the ID fails, the durable ID is used instead, and this path skips
                // the counter dictionary.
                return $"automation_element_{_elementId}";
            }
        }

        protected override string GetNameCore()
        {
            try
            {
                // Use presentation text as the primary name
                return _presentation.Text ?? string.Empty;
            }
            catch (Exception ex)
            {
                NuLogger.Error($"NetworkElementAutomationPeer.GetNameCore failed for element {_elementId}: {ex.Message}", ex);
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
            try
            {
                // Return the ModelItemType display string
                return _presentation.Type.ToString();
            }
            catch (Exception ex)
            {
                NuLogger.Error($"NetworkElementAutomationPeer.GetItemTypeCore failed for element {_elementId}: {ex.Message}", ex);
                return string.Empty;
            }
        }

        protected override string GetClassNameCore()
        {
            return _isNode ? "NetworkNode" : "NetworkLink";
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        protected override Rect GetBoundingRectangleCore()
        {
            try
            {
                // An empty rect is returned while the WinForms host or its child is missing, and
                // also when the canvas is hidden.
                if (_owner.WindowsFormsHostControl == null || _owner.WindowsFormsHostControl.Child == null)
                    return Rect.Empty;

                // Get the canvas from the WindowsFormsHost
                Canvas canvas = _owner.WindowsFormsHostControl.Child as Canvas;
                if (canvas == null || !canvas.Visible)
                    return Rect.Empty;

                // Get canvas-relative bounds
                System.Drawing.RectangleF canvasBounds;
                
                if (_isNode)
                {
                    // For nodes, use the Bounds property
                    NodeBase nodeBase = _element as NodeBase;
                    if (nodeBase == null)
                        return Rect.Empty;
                        
                    canvasBounds = nodeBase.Bounds;
                }
                else
                {
                    // For links, calculate bounds from link points
                    LinkBase linkBase = _element as LinkBase;
                    if (linkBase == null)
                        return Rect.Empty;
                        
                    // Only the two end points are used, so link bends that go outside the
                    // start-to-end box are not covered.
                    var startPoint = linkBase.LinkStart;
                    var endPoint = linkBase.LinkEnd;
                    
                    // Create a bounding rectangle that encompasses the entire link path
                    float minX = Math.Min(startPoint.X, endPoint.X) - 5; // Expand slightly for easier clicking
                    float minY = Math.Min(startPoint.Y, endPoint.Y) - 5;
                    float maxX = Math.Max(startPoint.X, endPoint.X) + 5;
                    float maxY = Math.Max(startPoint.Y, endPoint.Y) + 5;
                    
                    canvasBounds = new System.Drawing.RectangleF(minX, minY, maxX - minX, maxY - minY);
                }

                // Convert canvas coordinates to screen coordinates accounting for zoom and pan
                return ConvertCanvasToScreenRect(canvas, canvasBounds);
            }
            catch (Exception ex)
            {
                NuLogger.Error($"NetworkElementAutomationPeer.GetBoundingRectangleCore failed for element {_elementId}: {ex.Message}", ex);
                return Rect.Empty;
            }
        }

        /// <summary>
        /// Converts document units to screen pixels using client = (doc − DocPosition) × DocScale.
        /// For example, X=100, pan 40, zoom 2 gives client X 120. Only the corner goes through
        /// PointToScreen, and the width and height are scaled but not converted.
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
                NuLogger.Error($"NetworkElementAutomationPeer.ConvertCanvasToScreenRect failed for element {_elementId}: {ex.Message}", ex);
                return Rect.Empty;
            }
        }

        protected override bool IsContentElementCore()
        {
            // Both NetworkNode and NetworkLink are interactive network elements
            return true;
        }

        protected override bool IsControlElementCore()
        {
            // Both NetworkNode and NetworkLink are interactive domain elements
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
        /// The click point is the centre of the bounding rectangle. For example, a rect at
        /// (100,200) of size 40×20 gives (120,210).
        /// </summary>
        protected override Point GetClickablePointCore()
        {
            try
            {
                Rect boundingRect = GetBoundingRectangle();
                // When no rect is available, the point is returned as NaN,NaN rather than a real
                // point.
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
                NuLogger.Error($"NetworkElementAutomationPeer.GetClickablePointCore failed for element {_elementId}: {ex.Message}", ex);
            }

            return new Point(double.NaN, double.NaN);
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            // Keep this simple - NetworkNode and NetworkLink don't implement complex automation patterns
            // They are more like visual elements that need basic identification and location information
            return null;
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            // NetworkNode and NetworkLink are exposed as visual elements without their child presentations
            return null;
        }
    }
}
