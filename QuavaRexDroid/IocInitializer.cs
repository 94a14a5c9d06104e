/*
 * Registers the Android implementations of the shared app services at startup. Both registrations
 * keep the context passed to Configurar.
 */
namespace QuavaRexDroid
{
    public static class IocInitializer
    {
        public static void Configurar(Android.Content.Context context)
        {
            QuavaRex.IOC.IocContainer.Initialize(container =>
            {
                // A single preferences wrapper instance is shared by everyone who resolves
                // IContextoApp.
                container.RegisterInstance<QuavaRex.Common.IContextoApp>(new ContextoApp(context));
                container.RegisterFactory<QuavaRex.Common.IFileShare>(p => new QuavaRexDroid.Util.DroidFileShare(context));
            });
        }
    }
}
