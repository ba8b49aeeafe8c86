/*
 * Lets the shared refresh list raise CanExecuteChanged on both relay command kinds without knowing
 * their generic argument.
 */
namespace jQueryPad.Infrastructure
{
	internal interface IRelayCommand
	{
		void OnCanExecuteChanged();
	}
}
