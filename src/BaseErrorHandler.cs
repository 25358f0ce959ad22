/*
 * Holds one message and logs it as a Unity error when HandleError is called.
 */
using UnityEngine;

public class BaseErrorHandler
{
    private readonly string message;

    public BaseErrorHandler(string message)
    {
        this.message = message;
    }

    public void HandleError()
    {
        Debug.LogError(message);
    }
}
