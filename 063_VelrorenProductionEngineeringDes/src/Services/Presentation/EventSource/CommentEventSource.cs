/*
 * Queues presentation refreshes for comments when displayed fields change, and hands every other
 * comment change to the base handling.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy;

    internal class CommentEventSource :
        GenericEventSource<Comment>
    {
        public CommentEventSource(
            IPresentationQueue eventSink,
            IEnumerable<Comment> items) :
            base(eventSink, items, null)
        {
        }

        protected override void OnChanged(object sender, DomainObjectChangeEventArgs e)
        {
            var comment = e.AffectedObject as Comment;
            // Changes to objects that are not Comment return here, so they never reach
            // base.OnChanged either.
            if (comment == null)
            {
                return;
            }

            // One refresh at most is queued per event: the first matching property name queues a
            // full ModelItemRefresh and returns. For example, an event naming Content and Name
            // queues one refresh and skips the base handling.
            foreach (var propertyName in e.PropertyNames)
            {
                switch (propertyName)
                {
                    case nameof(ModelItem.InsertDate):
                    case nameof(NamedItem.Name):
                    case nameof(Comment.Content):
                    case nameof(ModelItem.UpdateUser):
                    case nameof(ModelItem.InsertUser):
                        var modelItem = (ModelItem)e.AffectedObject;
                        this.EventSink.QueueChanged(
                            modelItem.DurableId,
                            new ModelItemRefresh(modelItem));
                        return;
                }
            }

            // Reached only when no listed property changed, for example an event naming only an
            // unlisted property.
            base.OnChanged(sender, e);
        }
    }
}
