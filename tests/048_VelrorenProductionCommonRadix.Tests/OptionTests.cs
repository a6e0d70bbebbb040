using System;
using System.Linq;
using Xunit;

namespace Velroren.Production.Common.Radix.Tests
{
    public class OptionTests
    {
        [Fact]
        public void StrictOption_SomeAndNone_MatchAndUnwrap()
        {
            var some = StrictOption.Some("pipe");
            var none = StrictOption.Apply<string>(null);

            Assert.Equal(4, some.Match(v => v.Length, () => -1));
            Assert.Equal(-1, none.Match(v => v.Length, () => -1));
            Assert.Equal("none", none.UnwrapOr("none"));
            Assert.Equal(new[] { "pipe" }, some.ToArray());
            Assert.Empty(none);
        }

        [Fact]
        public void StrictOption_ValueMustBeCheckedFirst_AndNoneHasNoValue()
        {
            var some = StrictOption.Some(7);
            var early = Assert.Throws<InvalidOperationException>(() => some.Value);
            Assert.Equal("Option value accessed without checking the IsSome property", early.Message);
            Assert.True(some.IsSome);
            Assert.Equal(7, some.Value);

            var none = Assert.Throws<InvalidOperationException>(() => StrictOption.None<int>().Value);
            Assert.Equal("An option attempted to access the value of a None option", none.Message);
            Assert.Throws<ArgumentNullException>(() => StrictOption.Some<string>(null));
        }

        [Fact]
        public void FallibleOption_MapAndBind_CarryTheFailure()
        {
            var parsed = Try.To(int.Parse, "41")
                .AndThenTryTo(v => v + 1)
                .AndThen(v => v > 0 ? FallibleOption.Some(v.ToString()) : FallibleOption.Failed<string>(new ArgumentException()));
            Assert.True(parsed.IsSome);
            Assert.Equal("42", parsed.Value);

            var failed = Try.To(int.Parse, "x").AndThenTryTo(v => v + 1);
            Assert.True(failed.IsFailed);
            Assert.IsType<FormatException>(failed.Exception);
            Assert.Equal("failed", failed.Match(v => "value", e => "failed"));
            Assert.Equal(-1, failed.UnwrapOrElse(e => -1));
        }

        [Fact]
        public void FallibleOption_ThrowIfFailed_RethrowsTheOriginalException()
        {
            var original = new InvalidOperationException("engine");
            var failure = FallibleOption.FromFailed<string>(Try.To(new Action(() => throw original)));

            var thrown = Assert.Throws<InvalidOperationException>(() => failure.ThrowIfFailed());
            Assert.Same(original, thrown);
            Assert.Contains(nameof(FallibleOption_ThrowIfFailed_RethrowsTheOriginalException), thrown.StackTrace);
            FallibleOption.Some(1).ThrowIfFailed();
            Assert.Throws<ArgumentException>(() => FallibleOption.FromFailed<int>(FallibleOption.Some(1)));
        }

        [Fact]
        public void Try_TurnsNullResultsIntoFailuresButKeepsValueTypeDefaults()
        {
            var nullResult = Try.To<string>(() => null);
            Assert.True(nullResult.IsFailed);
            Assert.IsType<NullReferenceException>(nullResult.Exception);
            Assert.True(Try.To(() => 0).IsSome);
            Assert.True(Try.To(() => { }).IsSome);
        }

        [Fact]
        public void Combined_AggregatesEveryFailure_AsExceptionAggregatorFlattens()
        {
            var a = new ArgumentException("a");
            var b = new FormatException("b");
            var combined = new[]
            {
                FallibleOption.Some(1),
                FallibleOption.Failed<int>(a),
                FallibleOption.Failed<int>(new AggregateException(b, new AggregateException(a))),
            }.Combined();

            Assert.True(combined.IsFailed);
            var aggregate = Assert.IsType<AggregateException>(combined.Exception);
            Assert.Equal(new Exception[] { a, b, a }, aggregate.InnerExceptions);
            Assert.Equal(new[] { 1, 2 }, new[] { FallibleOption.Some(1), FallibleOption.Some(2) }.Combined().UnwrapOrElse(e => null));

            var flat = ExceptionAggregator.Aggregate(new Exception[] { null, new AggregateException(a, b), b });
            Assert.Equal(new Exception[] { a, b, b }, flat.InnerExceptions);
        }

        [Fact]
        public void SingleOption_MoreThanOneElement_IsAFailedOption()
        {
            Assert.Equal(5, StrictOption.Some(5).Concat(Enumerable.Empty<int>()).SingleOption().UnwrapOr(0));
            Assert.True(new int[0].SingleOption().IsNone);

            var two = Enumerable.Range(1, 2).SingleOption();
            var failed = Assert.IsAssignableFrom<IFallibleOption<int>>(two);
            Assert.True(failed.IsFailed);
            Assert.Equal("The source sequence contains more than one element.", failed.Exception.Message);
            Assert.Equal(2, new[] { 1, 2, 3 }.LastOption(v => v < 3).UnwrapOr(0));
        }

        [Fact]
        public void Preconditions_RejectOutOfRangeArguments()
        {
            Preconditions.ArgumentIsGreaterThan(6, 5, "depth");
            var error = Assert.Throws<ArgumentOutOfRangeException>(() => Preconditions.ArgumentIsGreaterThan(5, 5, "depth"));
            Assert.Equal("depth", error.ParamName);
            Assert.StartsWith("Argument depth should be greater than 5", error.Message);
            Preconditions.ArgumentIsLessOrEqualTo(4, 4, "depth");
            Assert.Throws<ArgumentException>(() => Preconditions.ArgumentPredicate(false, "depth"));
        }
    }
}
