namespace DaldeLix.UX.WPF
{
    using System;

    /// <summary>
    /// Provides Form Builder 
    /// </summary>
    public interface IFormBuilderBase : IDisposable
    {
        /// <summary>
        /// Defines form builder for object implementation with constructor of TImplementation
        /// </summary>
        /// <returns><see cref="IClientFormBuilder"/></returns>
        IFormBuilderBase AddService<TService, TImplementation>()
            where TService : class
            where TImplementation : class, TService;

        /// <summary>
        /// Defines form builder for instance service object implementation
        /// </summary>
        /// <returns><see cref="IClientFormBuilder"/></returns>
        IFormBuilderBase AddService<TService>(TService implementationInstance)
            where TService : class;

        /// <summary>
        /// Defines form builder for object implementation base object type
        /// </summary>
        /// <param name="type">See <see cref="Type"/></param>
        /// <returns><see cref="IClientFormBuilder"/></returns>
        IFormBuilderBase AddService<TService>(Type type)
            where TService : class;

        /// <summary>
        /// Allows to override existing service with particular types
        /// <remarks>Should be use in conjuction with client formbuilder only </remarks>
        /// </summary>
        /// <returns><see cref="IClientFormBuilder"/></returns>
        IFormBuilderBase ReplaceService<TService, TImplementation>()
            where TService : class
            where TImplementation : class, TService;

        /// <summary>
        /// Allows to override inplace existing services with raw object implementation
        /// <remarks>Should be use in conjuction with client formbuilder only </remarks>
        /// </summary>
        /// <param name="implementationInstance">implementation raw type to replace</param>
        /// <returns><see cref="IClientFormBuilder"/></returns>
        IFormBuilderBase ReplaceService<TService>(TService implementationInstance)
            where TService : class;

        /// <summary>
        /// Build the form builder
        /// </summary>
        /// <remarks>Should be called once when all service are added to build process</remarks>
        /// <returns>Instance UXClientWpfApplicationBase</returns>
        IFormBuilderBase Build();

        /// <summary>
        /// Gets service subsystem implementation
        /// </summary>
        TService GetSubsystem<TService>() where TService : class;
    }
}
