/*
 * Exception with a fixed message: an event's target user can't be null when adding secondary
 * users.
 */
using System;

namespace Caldazo.Timeline.Api.Services.Exceptions
{
  public class InvalidEventTargetException : Exception
  {
    private const string _ERROR_MESSAGE = "target user of event can't be null when trying to add secondary users to event";

    public InvalidEventTargetException() : base(_ERROR_MESSAGE)
    {
      
    }
  }
}
