/*
 * Checks that RefreshAll reaches both plain and generic commands, and that CanExecute returns its
 * callback's answer.
 */
using System;
using jQueryPad.Infrastructure;
using Xunit;

// RefreshAll walks the list that every new command joins, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jQueryPad.Tests
{
	public class RelayCommandTests
	{
		[Fact]
		public void RefreshAllRaisesCanExecuteChangedOnLiveCommands()
		{
			var command = new RelayCommand(() => { });
			var generic = new RelayCommand<string>(s => { });
			int raised = 0;
			command.CanExecuteChanged += (sender, e) => raised++;
			generic.CanExecuteChanged += (sender, e) => raised++;

			RelayCommand.RefreshAll();

			// Only handlers added here count, so the result stays two whatever commands other
			// tests left behind.
			Assert.Equal(2, raised);
		}

		[Fact]
		public void CanExecuteAnswersWithTheCallbackAndCastsTheParameter()
		{
			Assert.False(new RelayCommand(() => { }, () => false).CanExecute(null));

			var command = new RelayCommand<string>(s => { }, s => s == "yes");
			Assert.True(command.CanExecute("yes"));
			Assert.False(command.CanExecute("no"));
			// The generic command casts its object parameter to string, so an int throws.
			Assert.Throws<InvalidCastException>(() => command.Execute(42));
		}
	}
}
