/*
 * Declares the delegate type for handlers of asynchronous operation results.
 */
namespace Quabedor.Shared.Async
{
	public delegate void AsyncResultEventHandler(object sender, AsyncResultEventArgs e);
}
