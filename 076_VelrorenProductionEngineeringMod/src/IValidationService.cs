/*
 * Declares a validation service that checks one property, a list of properties or a set of items.
 * It can queue items for later validation, alone or with a transaction. It can be suspended,
 * stopped, switched by IsActive, and have its subscriptions stopped, and it raises events named
 * for the start and end of validation.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain {

  public interface IValidationService {

    /// <summary>
    /// Defaults: no path and no root item, propertyValue double.NaN, and specifyPropertyValue and
    /// ignoreRequired both false.
    /// </summary>
    ValidationIssue ValidateProperty(IValidation item, string propertyName, string path = null,
      IValidation rootItem = null, bool specifyPropertyValue = false, double propertyValue = double.NaN, bool ignoreRequired = false);
    /// <summary>
    /// Overload that works from a Type and an object value rather than an IValidation instance;
    /// numOfSignificantDigits defaults to 15.
    /// </summary>
    ValidationIssue ValidateProperty(Type itemType, string propertyName, object propertyValue, bool ignoreRequired = false, int numOfSignificantDigits = 15);
    IEnumerable<ValidationIssue> ValidateProperties(IValidation item, List<string> propertyNames, string path = null,
      IValidation rootItem = null, bool specifyPropertyValue = false, double propertyValue = double.NaN, bool ignoreRequired = false);
    /// <summary>
    /// Takes an IStatus alongside the items and returns the issues wrapped in an IStrictOption.
    /// </summary>
    IStrictOption<IEnumerable<ValidationIssue>> Validate(IEnumerable<IValidation> items, IStatus status);

    void QueueInToBeValidatedItem(IValidation item);

    void QueueInToBeValidatedItems(IEnumerable<IValidation> items);
    
    void QueueWithTransaction(IValidation item, INuTransaction transaction);
    
    /// <summary>
    /// Returns an IDisposable for the caller to dispose when done, for instance through a using
    /// statement.
    /// </summary>
    IDisposable QueueInActiveRootItemList(IValidation item);

    /// <summary>
    /// Also returns an IDisposable, so a suspension can be written as a using block.
    /// </summary>
    IDisposable SuspendValidation();

    void StopSubscriptions();

    bool IsActive { get; set; }

    event EventHandler<ValidateArgs> ValidationStarted;

    event EventHandler<ValidateArgs> ValidationCompleted;

    void Stop();
  }
}
