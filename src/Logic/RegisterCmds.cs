/*
 * Finds every public, non-abstract type in the running assembly that implements MsgHandler,
 * creates one instance of each and registers it with MsgM under the message id matching the
 * handler's name. Init must run before MsgM can route messages to these handlers.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;

namespace Logic
{
    public static class RegisterCmds
    {
        public static void Init()
        {
            Assembly assem = Assembly.GetExecutingAssembly();

            foreach (var msgHandler in assem.GetImplementedObjectsByInterface<MsgHandler>(typeof(MsgHandler)))
            {
                // A handler's name is upper-cased before lookup, and an id of 0 means no message
                // of that name is defined, so that handler is only warned about and never
                // registered.
                if (MsgM.MsgID(msgHandler.GetName().ToUpper()) == 0)
                {
                    Debug.LogWarning(string.Format("处理器{0}没有定义相关的消息", msgHandler.GetName().ToUpper()));
                }
                else
                {
                    MsgM.RegisterAgent(MsgM.MsgID(msgHandler.GetName().ToUpper()), msgHandler);
                }

            }
        }

        /// <summary>
        /// Only exported types are scanned, and each match is built with Activator.CreateInstance,
        /// so each must have a public parameterless constructor or the scan throws.
        /// </summary>
        public static IEnumerable<TBaseInterface> GetImplementedObjectsByInterface<TBaseInterface>(this Assembly assembly, Type targetType) where TBaseInterface : class
        {
            var allTypesFromAssembly = assembly.GetExportedTypes();
            var instanceList = new List<TBaseInterface>();

            for (var i = 0; i < allTypesFromAssembly.Length; i++)
            {
                var type = allTypesFromAssembly[i];

                if (type.IsAbstract)
                    continue;

                if (!targetType.IsAssignableFrom(type))
                    continue;

                instanceList.Add((TBaseInterface) Activator.CreateInstance(type));
            }

            return instanceList;
        }
    }
}
