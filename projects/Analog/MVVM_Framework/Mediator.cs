/*
 * Routes messages by string token. Callbacks are kept in a static map from token to list, and
 * Notify passes one argument object to each callback of a token in the order they were subscribed.
 * One lock guards the map and all lists.
 */
using System;
using System.Collections.Generic;

namespace MVVM_Framework
{
    /// <summary>
    /// Message hub between views and view models: Notify(token, args) calls every callback subscribed to the token.
    /// </summary>
    public static class Mediator
    {
        private static readonly Dictionary<string, List<Action<object>>> subscribers = new Dictionary<string, List<Action<object>>>();
        private static readonly object sync = new object();

        public static void Subscribe(string token, Action<object> callback)
        {
            lock (sync)
            {
                if (!subscribers.TryGetValue(token, out List<Action<object>> callbacks))
                {
                    callbacks = new List<Action<object>>();
                    subscribers.Add(token, callbacks);
                }
                // A callback subscribed twice (a view model created again) is called once.
                if (!callbacks.Contains(callback))
                    callbacks.Add(callback);
            }
        }

        public static void Unsubscribe(string token, Action<object> callback)
        {
            lock (sync)
            {
                // An unknown token or callback is ignored, and a list emptied here stays in the
                // map.
                if (subscribers.TryGetValue(token, out List<Action<object>> callbacks))
                    callbacks.Remove(callback);
            }
        }

        public static void Notify(string token, object args)
        {
            Action<object>[] callbacks;
            lock (sync)
            {
                if (!subscribers.TryGetValue(token, out List<Action<object>> list))
                    return;
                // Calling a snapshot outside the lock lets a callback subscribe or unsubscribe
                // without changing the list being walked; a callback removed during a Notify still
                // runs in that pass.
                callbacks = list.ToArray();
            }
            foreach (Action<object> callback in callbacks)
                callback(args);
        }
    }
}
