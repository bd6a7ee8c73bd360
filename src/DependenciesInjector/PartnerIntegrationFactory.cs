/*
 * Wraps one process-wide Unity container behind static register and resolve calls, so code
 * anywhere can reach shared services without holding the container. Resolve builds the registered
 * implementation and fills its constructor parameters from other registrations; for example,
 * resolving ISyncDB needs ISyncAgentConfig to be registered. The bool on each Register picks the
 * lifetime through GetLifetimeManager.
 */
using System;
using Unity;
using Unity.Injection;
using Unity.Lifetime;

namespace PartnerIntegration.DependenciesInjector
{
    /// <summary>
    /// Static facade over one Unity container: true registers one shared instance, false a new
    /// instance for each Resolve. Registering a type again replaces the earlier registration.
    /// </summary>
    public static class PartnerIntegrationFactory
    {
        /// <summary>
        /// Static readonly, so the one container lives for the whole process and is shared by every
        /// caller.
        /// </summary>
        private static readonly IUnityContainer _container = new UnityContainer();

        public static void Register<TInterface, TImplementation>(bool isSingleton) where TImplementation : TInterface
        {
            _container.RegisterType<TInterface, TImplementation>(GetLifetimeManager(isSingleton));
        }

        /// <summary>
        /// Same as the generic form, for types known only at run time.
        /// </summary>
        public static void Register(Type interfaceType, Type implementationType, bool isSingleton)
        {
            _container.RegisterType(interfaceType, implementationType, GetLifetimeManager(isSingleton));
        }

        /// <summary>
        /// The given values go to the implementation's constructor in place of resolved parameters.
        /// Unity picks the constructor whose parameter types match them.
        /// </summary>
        public static void RegisterWithConstructorInjection<TInterface, TImplementation>(bool isSingleton, params object[] constructorValues) where TImplementation : TInterface
        {
            _container.RegisterType<TInterface, TImplementation>(GetLifetimeManager(isSingleton), new InjectionConstructor(constructorValues));
        }

        /// <summary>
        /// An interface with no registration cannot be constructed, and Unity throws.
        /// </summary>
        public static T Resolve<T>()
        {
            return _container.Resolve<T>();
        }

        private static ITypeLifetimeManager GetLifetimeManager(bool isSingleton)
        {
            if (isSingleton)
            {
                // Keeps the first built instance for the life of the container.
                return new ContainerControlledLifetimeManager();
            }
            return new TransientLifetimeManager();
        }
    }
}
