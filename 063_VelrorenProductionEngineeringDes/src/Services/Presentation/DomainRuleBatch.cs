/*
 * Collects domain actions and rules, then on Commit runs them all inside one data transaction and
 * commits it. Actions run first. The rules they return, plus rules added directly, execute in
 * rounds: each round runs the rules produced by the previous one, until a round produces none.
 * Excluded rule types are filtered out of every returned set, but directly added rules still run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation;

class DomainRuleBatch : IDisposable
{
    private readonly object? _tag;

    private readonly List<IDomainAction> _actions = [];
    private readonly List<Type> _ruleExclusions = [];
    private readonly List<IDomainRule> _rules = [];

    public DomainRuleBatch() { }

    public DomainRuleBatch(object? tag)
    {
        _tag = tag;
    }

    public void Add(IDomainAction action)
    {
        _actions.Add(action);
    }

    public void Add(IDomainRule rule)
    {
        _rules.Add(rule);
    }

    public void Commit()
    {
        using (INuTransaction t = NuDataManager.NewTransaction())
        {
            HashSet<IDomainRule> done = [];

            List<IDomainRule> rules = [.. _rules];

            foreach (IDomainAction action in _actions)
            {
                // Because done.Add returns false for a rule already seen, duplicates across all
                // actions are dropped; the directly added rules are never put in done.
                rules.AddRange(action.Execute(t).Where(z => !IsExcluded(z.GetType())).Where(done.Add));
            }

            while (rules.Count > 0)
            {
                List<IDomainRule> newRules = [];

                // Deduplication resets each round, so the same rule can run again in a later
                // round.
                done.Clear();

                foreach (IDomainRule rule in rules)
                {
                    newRules.AddRange(rule.Execute(t).Where(l => !IsExcluded(l.GetType())).Where(done.Add));
                }

                rules = newRules;
            }

            t.Tag = _tag;

            t.Commit();
        }
    }

    public void Dispose()
    {
    }

    public void ExcludeDomainRule<T>() where T : IDomainRule
    {
        ExcludeDomainRuleType(typeof(T));
    }

    public void ExcludeDomainRuleType(Type type)
    {
        if (IsExcluded(type))
        {
            return;
        }

        _ruleExclusions.Add(type);
    }

    private bool IsExcluded(Type type) => _ruleExclusions.Contains(type);
}
