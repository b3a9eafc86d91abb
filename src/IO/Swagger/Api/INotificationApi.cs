/*
 * Declares a callback-based contract that fetches a notification list, with errors delivered to a
 * separate ServerResponse callback.
 */
using System;
using System.Collections.Generic;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface INotificationApi
    {

         void GetMyNotifications (string authorization, System.Action<List<Notification>> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
    }
}
