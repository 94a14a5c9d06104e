/*
 * Builds one shared Unity container lazily on the first GetInstance call, configures it with the
 * callback stored by Initialize, and resolves every request from it.
 */
using System;
using Unity;

namespace QuavaRex.IOC
{
    public class IocContainer
    {
        private static object _Lock = new object();
        private static IUnityContainer _Container;
		private static Action<IUnityContainer> _ActionInitialize;

		public static void Initialize(Action<IUnityContainer> actionInitialize)
		{
			_ActionInitialize = actionInitialize;
		}

		public static T GetInstance<T>()
        {
            if (_Container == null)
            {
                lock (_Lock)
                {
                    // Rechecked under the lock so that threads which queued behind the first one
                    // don't build a second container.
                    if (_Container == null)
                    {
                        IUnityContainer container = new UnityContainer();
						// Initialize must run before the first GetInstance, or this null delegate
						// call throws.
						_ActionInitialize(container);
                        _Container = container;
                    }
                }
            }
            return _Container.Resolve<T>();
        }
    }
}
