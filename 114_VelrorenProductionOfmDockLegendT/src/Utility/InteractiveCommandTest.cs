/*
 * NUnit tests for InteractiveCommand and the RelayCommand it wraps. One test checks that the
 * wrapped command is kept, one checks that CommandName starts null and keeps an assigned value,
 * and one runs the wrapped command to see its parameter reach the delegate.
 */
#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using NUnit.Framework;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.DockLegend.Utility;

#endregion

namespace Velroren.Production.Ofm.DockLegend.Testing.Utility
{
    #region InteractiveCommandTest

    [ExcludeFromCodeCoverage]
    [TestFixture]
    public class InteractiveCommandTest
    {
        #region Functional Tests

        /// <summary>
        /// Set by TestCommand to the parameter it receives, which lets ExecuteTest check what
        /// Execute passed along.
        /// </summary>
        private Tuple<object, object> tuple;

        [Test]
        public void CreateTest()
        {
            var relayCommand = new RelayCommand(TestCommand);
            var command = new InteractiveCommand {Command = relayCommand};
            Assert.IsNotNull(command.Command);
        }

        [Test]
        public void NameTest()
        {
            var command = new InteractiveCommand();
            Assert.IsNull(command.CommandName);
            command.CommandName = "ABC";
            Assert.AreEqual("ABC", command.CommandName);
        }

        [Test]
        public void ExecuteTest()
        {
            var relayCommand = new RelayCommand(TestCommand);
            var command = new InteractiveCommand();
            Assert.IsNull(command.CommandName);
            command.Command = relayCommand;
            Assert.IsNotNull(command.Command);
            // Cleared first, so a non-null value afterwards can only come from this Execute call.
            tuple = null;
            command.Command.Execute(new Tuple<object, object>("aaa", "bbb"));
            Assert.IsNotNull(tuple);
            Assert.AreEqual("aaa", tuple.Item1);
            Assert.AreEqual("bbb", tuple.Item2);
        }

        private void TestCommand(object parameters)
        {
            // The as cast yields null for any parameter that is not a Tuple<object, object>, so a
            // wrong type shows up as a failed IsNotNull check.
            tuple = parameters as Tuple<object, object>;
        }

        #endregion
    }

    #endregion
}
