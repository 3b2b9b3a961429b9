/*
 * Tests that calls on the process-wide ExceptionHandler.Current reach the right event with the
 * expected arguments. Each test goes through listen, which subscribes two private handlers, runs
 * one call and unsubscribes them again. The handlers copy what they receive into instance fields,
 * and the asserts then read those fields. xunit creates a new instance for each test, so the
 * fields start out null every time.
 */
using System;
using System.Threading.Tasks;
using Lanrenix.Exceptions;
using Xunit;

namespace Lanrenix.Tests
{
    /// <summary>
    /// Every test that subscribes to the process-wide handler stands in this one class, so xunit
    /// runs them one after another.
    /// </summary>
    public class ExceptionHandlerTests
    {
        /// <summary>
        /// Stays null unless ExceptionRegistered fires, and
        /// ThrowTeklaStructuresException_ReachesOnlyItsOwnListeners relies on that.
        /// </summary>
        private InternalException registered;
        private object[] registered_values;
        private InternalException tekla_registered;

        private void on_registered(InternalException exception, bool inform_required, bool can_user_cancel_process, string in_addition)
        {
            registered = exception;
            // Stored in parameter order, so tests compare against a three-element array in the
            // same order.
            registered_values = new object[] { inform_required, can_user_cancel_process, in_addition };
        }

        private void on_tekla_registered(InternalException inner_exception)
        {
            tekla_registered = inner_exception;
        }

        private void listen(Action action)
        {
            var handler = ExceptionHandler.Current;
            handler.ExceptionRegistered += on_registered;
            handler.TeklaStructuresExceptionRegistered += on_tekla_registered;
            try
            {
                action();
            }
            finally
            {
                // Runs even if the action throws, so this instance never hears calls made after
                // listen returns, such as the ones at the end of the last test.
                handler.ExceptionRegistered -= on_registered;
                handler.TeklaStructuresExceptionRegistered -= on_tekla_registered;
            }
        }

        [Fact]
        public async Task Throw_HandsListenersTheCaughtExceptionWithItsTraceAndValues()
        {
            // The instance read on a thread-pool thread matches this one, so Current is shared
            // rather than per thread.
            Assert.Same(ExceptionHandler.Current, await Task.Run(() => ExceptionHandler.Current));
            var guid = Guid.NewGuid();
            Exception caught = null;
            try
            {
                // Thrown and caught within this method, so the test expects exactly one frame in
                // the recorded trace.
                throw new NumberingRequiredException(guid);
            }
            catch (NumberingRequiredException ex)
            {
                caught = ex;
            }

            listen(() => ExceptionHandler.Current.Throw("numbering", caught, "object-guid"));

            Assert.Equal("numbering", registered.Description);
            Assert.Same(caught, registered.Exception);
            Assert.Equal(guid, ((NumberingRequiredException)registered.Exception).GUID);
            Assert.Equal("object-guid", registered.SourceObjectGuid);
            Assert.Equal(1, registered.StackTrace.FrameCount);
            // The three-argument Throw is expected to pass inform true, cancel false and no extra
            // text.
            Assert.Equal(new object[] { true, false, null }, registered_values);
            Assert.Null(tekla_registered);

            // Supplying all six arguments overrides each of those three defaults, as the next
            // assert checks.
            listen(() => ExceptionHandler.Current.Throw("numbering", caught, null, false, true, "more"));

            Assert.Equal(new object[] { false, true, "more" }, registered_values);
        }

        [Fact]
        public void Throw_WithDescriptionAlone_HandsAFreshUnthrownException()
        {
            listen(() => ExceptionHandler.Current.Throw("description only"));

            Assert.Equal("description only", registered.Description);
            Assert.NotNull(registered.Exception);
            // The handler's own exception was never thrown, so its trace has no frames.
            Assert.Equal(0, registered.StackTrace.FrameCount);
            Assert.Null(registered.SourceObjectGuid);
        }

        [Fact]
        public void ThrowTeklaStructuresException_ReachesOnlyItsOwnListeners()
        {
            var exception = new TeklaStructuresException("host failed");

            listen(() => ExceptionHandler.Current.ThrowTeklaStructuresException("host", exception, "object-guid"));

            Assert.Null(registered);
            Assert.Equal("host", tekla_registered.Description);
            Assert.Same(exception, tekla_registered.Exception);
            Assert.Equal("object-guid", tekla_registered.SourceObjectGuid);

            // No listener from this class is attached any more, so these calls only have to return
            // without throwing for the test to pass.
            ExceptionHandler.Current.Throw("unheard", exception);
            ExceptionHandler.Current.Throw("unheard");
            ExceptionHandler.Current.ThrowTeklaStructuresException("unheard", exception);
        }
    }
}
