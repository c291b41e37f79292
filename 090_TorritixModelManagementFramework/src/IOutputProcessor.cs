using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Torritix.ModelManagement.Framework.PromptTemplating;

/// <summary>
/// Processes streaming LLM output by detecting and partitioning special tags in real-time.
/// Enables concurrent processing of different content types (thinking, tool calls, responses).
/// </summary>
public interface IOutputProcessor
{
    /// <summary>
    /// Extracts all tagged partitions from a complete token stream.
    /// </summary>
    /// <param name="tokenStream">The complete token stream</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>List of processed output blocks</returns>
    Task<List<ProcessedOutput>> ExtractPartitionsAsync(IEnumerable<string> tokenStream, CancellationToken ct = default);
    /// <summary>
    /// Takes an asynchronous source, and the list is complete only after the stream ends.
    /// </summary>
    Task<List<ProcessedOutput>> ExtractPartitionsAsync(IAsyncEnumerable<string> tokenStream, CancellationToken ct = default);


    /// <summary>
    /// Processes incoming tokens, detecting special tags and emitting complete partitions as they become available.
    /// </summary>
    IAsyncEnumerable<ProcessedOutput> ProcessStreamAsync(IEnumerable<string> tokenStream, CancellationToken ct = default);
    /// <summary>
    /// Partitions are yielded as each one completes, before the stream ends. Callers can act on a
    /// finished part while tokens are still arriving.
    /// </summary>
    IAsyncEnumerable<ProcessedOutput> ProcessStreamAsync(IAsyncEnumerable<string> tokenStream, CancellationToken ct = default);

}
