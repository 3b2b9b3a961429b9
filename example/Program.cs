/*
 * Hooks console writers onto both events of the shared exception handler, then reports a caught
 * exception, a bare description and a host error through it. It finishes by printing today's date
 * and, for two values of a local flags enum, the description and the flags each splits into.
 */
using System;
using System.ComponentModel;
using Lanrenix.Common.Extensions;
using Lanrenix.Exceptions;

var handler = ExceptionHandler.Current;
handler.ExceptionRegistered += (exception, inform_required, can_user_cancel_process, in_addition) =>
    Console.WriteLine($"Error: {exception.Description} ({exception.Exception.GetType().Name}, object {exception.SourceObjectGuid ?? "none"}, {exception.StackTrace.FrameCount} frame(s)); inform: {inform_required}, can cancel: {can_user_cancel_process}, in addition: {in_addition ?? "none"}");
handler.TeklaStructuresExceptionRegistered += exception =>
    Console.WriteLine($"Host error: {exception.Description} ({exception.Exception.Message})");

try
{
    // The exception is thrown and caught, not just created, so it carries a stack trace.
    throw new NumberingRequiredException(Guid.NewGuid());
}
catch (NumberingRequiredException ex)
{
    handler.Throw($"Numbering required for {ex.GUID}", ex, Guid.NewGuid().ToString());
}
// With only a description, the handler makes its own exception to pass on.
handler.Throw("Drawing could not be created");
handler.ThrowTeklaStructuresException("Model is not open", new TeklaStructuresException("No connection to the model"));

Console.WriteLine($"Today: {DateTime.Today.ToShortDate()}");
Console.WriteLine($"{Colors.Yellow}: {Colors.Yellow.GetDescription()}, flags: {string.Join(", ", Colors.Yellow.GetFlags())}");
// Red has no Description attribute, so its description falls back to the member name.
Console.WriteLine($"{Colors.Red}: {Colors.Red.GetDescription()}, flags: {string.Join(", ", Colors.Red.GetFlags())}");

[Flags]
enum Colors
{
    Red = 1,
    Green = 2,
    [Description("Red and green")]
    Yellow = Red | Green
}
