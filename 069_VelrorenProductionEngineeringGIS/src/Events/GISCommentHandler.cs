/*
 * Applies comment changes from the geographic model to a visual transaction and converts domain
 * comments into visual comments. Execute first adds or checks out a visual comment for each
 * changed geographic comment and fills it from the domain comment resolved by key. It then removes
 * the visual comment for each deleted one, and other presentation kinds in either list are
 * ignored. The conversion copies text, font, colours and line width. It sets schematic and
 * physical positions only when both coordinates of each are numbers.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.GISNetwork.Services;
using System.Linq;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Model.Impl;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Comment = Velroren.Production.Engineering.Model.StandardDomain.Comment;
using IComment = Velroren.Production.Common.Visualization.Model.IComment;
using Velroren.Production.Engineering.Model.StandardDomain;
namespace Velroren.Production.Engineering.GISNetwork.Events
{
    public class GISCommentHandler : IGISItemHandler
    {
        private readonly IVisualCheckoutFactory<IComment> _visualCheckoutFactory;


        /// <summary>
        /// Defaults to a VisualCommentCheckoutFactory, which the transaction uses to create or
        /// check out visual comments.
        /// </summary>
        public GISCommentHandler() : this(new VisualCommentCheckoutFactory())
        {
        }

        public GISCommentHandler(IVisualCheckoutFactory<IComment> visualCheckoutFactory)
        {
            this._visualCheckoutFactory = visualCheckoutFactory;
        }


        public void Execute(IEnumerable<IGeographicPresentation> changeEvents, IEnumerable<IGeographicPresentation> deleteEvents, IVisualTransaction visualTransaction)
        {
            // Add/check out visual comments in the model
            foreach (var commentEvent in changeEvents.OfType<IGeographicComment>())
            {
                bool dummy;
                // The visual item is keyed by the geographic comment's Key, which is also the key
                // used to resolve the domain comment on the next line.
                var visualComment = visualTransaction.AddOrCheckout(commentEvent.Key, _visualCheckoutFactory, out dummy);
                var modelComment = FacadeAccessor.Resolve<Comment>(commentEvent.Key);
                ConvertToVisualComment(modelComment, visualComment);
            }

            // Remove visual comments in the model
            foreach (var removedComment in deleteEvents.OfType<IGeographicComment>())
            {
                // Runs after all additions, so a key present in both lists has Remove called last.
                visualTransaction.Remove(removedComment.Key, _visualCheckoutFactory);
            }
        }

        /// <summary>
        ///     Convert a Modeling comment to a Visualization comment
        /// </summary>
        /// <param name="commentObject"></param>
        /// <param name="vizComment"></param>
        public static void ConvertToVisualComment(Comment commentObject, IComment vizComment)
        {
            // Convert comment entry to visual version
            var commentEntry = new CommentEntry(commentObject.Content)
            {
                Font = PointFTofontConversion(commentObject),
                Color = Engineering.Views.ColorUtility.IntToColor(commentObject.FontColor, System.Windows.Media.Colors.Black),
                BarColor = Engineering.Views.ColorUtility.IntToColor(commentObject.BackgroundColor, System.Windows.Media.Colors.White),
                CharactersPerLine = commentObject.CharactersPerLine > 0 ? commentObject.CharactersPerLine : 10
            };
            // The entry built above uses 10 characters per line when CharactersPerLine is zero or
            // less, so -3 becomes 10. It passes Black and White as the second argument when
            // converting the two colours.
            vizComment.CommentEntry = commentEntry;
            // Schematic location and Physical location
            var location = commentObject.Location as SurfaceLocation;
            // A location that is not a SurfaceLocation leaves both positions of the visual comment
            // unchanged.
            if (location != null)
            {
                // Check out physical/schematic comments
                if (!DataHelper.IsNaN(location.SchematicLongitude) && !DataHelper.IsNaN(location.SchematicLatitude))
                {
                    // Assigned only when neither coordinate is NaN; otherwise the visual comment
                    // keeps whatever schematic location it already had. Longitude is passed first
                    // and latitude second.
                    vizComment.SchematicLocation = new Coordinates2D<ModelCT>(location.SchematicLongitude, location.SchematicLatitude);
                }
                if (!DataHelper.IsNaN(location.PhysicalLongitude) && !DataHelper.IsNaN(location.PhysicalLatitude))
                {
                    // The physical location follows the same rule independently, so a comment can
                    // receive one position without the other.
                    vizComment.PhysicalLocation = new Coordinates2D<ModelCT>(location.PhysicalLongitude, location.PhysicalLatitude);
                }

            }
        }

        private static System.Drawing.Font PointFTofontConversion(Velroren.Production.Engineering.Model.StandardDomain.IComment comment)
        {
            try
            {
                // FontSize is cast to float. If the constructor throws for any reason, such as an
                // invalid name or size, Arial at 14 points is returned instead.
                return new System.Drawing.Font(comment.FontName, (float)comment.FontSize);
            }
            catch (System.Exception)
            {
                return new System.Drawing.Font("Arial", 14.0F);
            }
        }
    }
}
