/*
 * Carries validation issues for an item tree, and defines two subscriptions that tie handlers to a
 * validation service's start and completion events. Both subscriptions default to strong delegates
 * and attach or detach through add and remove lambdas passed to the base class.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class ValidateArgs : EventArgs
    {
        public readonly IValidation RootItem;
        public readonly IValidation PropertyOwner;
        public readonly ICollection<ValidationIssue> Issues;

        public ValidateArgs(ICollection<ValidationIssue> issuesList, IValidation rootItem, IValidation propertyOwner)
        {
            // The caller's collection is stored by reference, not copied, so issues that handlers
            // add end up in the caller's collection.
            Issues = issuesList;
            RootItem = rootItem;
            PropertyOwner = propertyOwner;
        }
    }

    public class ValidationStartedSubscription : StandardEventSubscription<IValidationService, ValidateArgs>
    {
        public ValidationStartedSubscription(IValidationService eventPublisher, EventHandler<ValidateArgs> eventHandler, bool useWeakDelegate = false)
            : base(eventPublisher, eventHandler, (x, y) => x.ValidationStarted += y, (x, y) => x.ValidationStarted -= y, useWeakDelegate)
        {
        }
    }

    public class ValidationCompletedSubscription : StandardEventSubscription<IValidationService, ValidateArgs>
    {
        public ValidationCompletedSubscription(IValidationService eventPublisher, EventHandler<ValidateArgs> eventHandler, bool useWeakDelegate = false)
            : base(eventPublisher, eventHandler, (x, y) => x.ValidationCompleted += y, (x, y) => x.ValidationCompleted -= y, useWeakDelegate)
        {
        }
    }
}
