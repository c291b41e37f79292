using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Common.ProducerConsumer
{
    /// <summary>
    /// Takes the items a producer hands on.
    /// </summary>
    public interface IConsumer<in T>
    {
        string Name { get; }

        void Consume(T item);
    }

    /// <summary>
    /// Base of the consumers: Consume hands the item to HandleConsume.
    /// </summary>
    public abstract class Consumer<T> : IConsumer<T>
    {
        protected Consumer()
        {
            Name = GetType().Name;
        }

        public string Name { get; protected set; }

        public void Consume(T item)
        {
            HandleConsume(item);
        }

        protected abstract void HandleConsume(T item);
    }

    /// <summary>
    /// Hands each produced item to its consumers, in the order they were added; a failing consumer is
    /// written to the trace and does not stop the others.
    /// </summary>
    public class Producer<T>
    {
        private readonly List<IConsumer<T>> _consumers = new List<IConsumer<T>>();

        public Producer(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public void AddConsumer(IConsumer<T> consumer)
        {
            _consumers.Add(consumer ?? throw new ArgumentNullException(nameof(consumer)));
        }

        public void Produce(T item)
        {
            foreach (var consumer in _consumers)
            {
                try
                {
                    consumer.Consume(item);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine($"{Name}: consumer {consumer.Name} failed: {ex}");
                }
            }
        }
    }
}
