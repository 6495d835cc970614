/// <summary>
/// Interface of all placement callbacks.
/// </summary>
public interface ITapjoyEvent
{
    /// <summary>
    /// Called when an event request completes successfully.
    /// </summary>
    /// <param name="tapjoyEvent">tapjoyEvent.</param>
    /// <param name="contentIsAvailable">If set to <c>true</c> content is available.</param>
    void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);

    /// <summary>
    /// Called when an event request fails.
    /// </summary>
    /// <param name="tapjoyEvent">tapjoyEvent.</param>
    /// <param name="error">Error.</param>
    void SendEventFailed(TapjoyEvent tapjoyEvent, string error);

    /// <summary>
    /// Called when placement content is ready to be shown.
    /// </summary>
    /// <param name="tapjoyEvent">tapjoyEvent.</param>
    /// <param name="status">Status.</param>
    void ContentIsReady(TapjoyEvent tapjoyEvent, int status);

    /// <summary>
    /// Called when the placement content begins on screen.
    /// </summary>
    /// <param name="tapjoyEvent">tapjoyEvent.</param>
    void ContentDidAppear(TapjoyEvent tapjoyEvent);

    /// <summary>
    /// Called when the placement content ends on screen.
    /// </summary>
    /// <param name="tapjoyEvent">tapjoyEvent.</param>
    void ContentDidDisappear(TapjoyEvent tapjoyEvent);

    /// <summary>
    /// Called when TapjoyPlugin has a Request for you to perform an action.
    /// </summary>
    /// <param name="tapjoyEvent">tapjoyEvent.</param>
    /// <param name="tapjoyEventRequest">tapjoyEventRequest.</param>
    void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest tapjoyEventRequest);
}
