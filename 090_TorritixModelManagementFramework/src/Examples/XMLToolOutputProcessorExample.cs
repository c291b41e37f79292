/*
 * Three static demos feed hand-built token arrays to an XMLToolOutputProcessor made by its
 * Builder, then print what comes back. RunExampleAsync and RunMultipleToolCallsExampleAsync await
 * ExtractPartitionsAsync for the whole result at once. RunStreamingExampleAsync instead consumes
 * ProcessStreamAsync item by item as an async stream. Results are ProcessedOutput subtypes told
 * apart by type patterns: content, tool call, think and code. Each method builds its own
 * processor, so no state passes between them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Examples;

/// <summary>
/// Example usage of the XML Tool Output Processor
/// </summary>
public class XMLToolOutputProcessorExample
{
    /// <summary>
    /// Example of processing a simple XML tool call
    /// </summary>
    public static async Task RunExampleAsync()
    {
        // Create processor with default configuration
        var processor = XMLToolOutputProcessor.Builder.Build();

        // Example input tokens representing a tool call
        var tokens = new[]
        {
            "Here is the result of your search: ",
            "<tool_call>", "\n",
            "<function=", "web_search", ">", "\n",
            "<parameter=", "query", ">", "\n",
            "latest AI developments", "\n",
            "</parameter>", "\n",
            "<parameter=", "max_results", ">", "\n",
            "5", "\n",
            "</parameter>", "\n",
            "</function>", "\n",
            "</tool_call>", "\n",
            "The search returned several interesting results."
        };

        // The whole token array is processed before the loop below starts, unlike the streaming
        // loop in RunStreamingExampleAsync.
        var partitions = await processor.ExtractPartitionsAsync(tokens);

        foreach (var partition in partitions)
        {
            // A ProcessedOutput subtype that matches no case falls out of the switch and prints
            // nothing.
            switch (partition)
            {
                case ProcessedOutput.ContentOutput content:
                    Console.WriteLine($"[CONTENT] {content.Chunk}");
                    break;
                    
                case ProcessedOutput.ToolCallOutput toolCall:
                    Console.WriteLine($"[TOOL CALL] Function: {toolCall.Name}");
                    Console.WriteLine($"[TOOL CALL] Arguments: {toolCall.Arguments}");
                    break;
                    
                case ProcessedOutput.ThinkOutput think:
                    Console.WriteLine($"[THINK] {think.Chunk}");
                    break;
                    
                case ProcessedOutput.CodeOutput code:
                    Console.WriteLine($"[CODE] {code.Chunk}");
                    break;
            }
        }
    }

    /// <summary>
    /// Example with custom conditions and streaming processing
    /// </summary>
    public static async Task RunStreamingExampleAsync()
    {
        // Create processor with custom think conditions
        var processor = XMLToolOutputProcessor.Builder
          .WithThinkConditions(StartCondition.Token("<think>"), StopCondition.Token("</think>"))
          .Build();

        // Simulate streaming tokens
        var tokens = new[]
        {
            "Let me think about this ",
            "<think>",
            "I should search for information", 
            "</think>",
            " and then call a function: ",
            "<tool_call>",
            "<function=calculate>",
            "<parameter=expression>",
            "2 + 2",
            "</parameter>",
            "</function>",
            "</tool_call>"
        };

        // await foreach pulls each output as the processor yields it, so printing can begin before
        // the last token is handled.
        await foreach (var output in processor.ProcessStreamAsync(tokens))
        {
            // This switch has no CodeOutput case, so any code chunk produced here prints nothing.
            switch (output)
            {
                case ProcessedOutput.ContentOutput content:
                    // Write without a newline joins consecutive content chunks into one running
                    // line of text.
                    Console.Write(content.Chunk);
                    break;
                    
                case ProcessedOutput.ToolCallOutput toolCall:
                    // The leading newline breaks that running content line before each tool call
                    // is shown.
                    Console.WriteLine($"\n[Calling {toolCall.Name} with {toolCall.Arguments}]");
                    break;
                    
                case ProcessedOutput.ThinkOutput think:
                    Console.Write($"[THINKING: {think.Chunk}]");
                    break;
            }
        }
    }

    /// <summary>
    /// Example with multiple tool calls
    /// </summary>
    public static async Task RunMultipleToolCallsExampleAsync()
    {
        var processor = XMLToolOutputProcessor.Builder.Build();

        // The first call keeps its parameter's open tag, value and close tag in one token, while
        // the second splits them across tokens, so this input mixes both shapes.
        var tokens = new[]
        {
            "I'll help you with multiple tasks. ",
            "<tool_call>",
            "<function=search>",
            "<parameter=query>weather forecast</parameter>",
            "</function>",
            "</tool_call>",
            " and also ",
            "<tool_call>",
            "<function=calculate>",
            "<parameter=expression>",
            "sqrt(16) + 3^2",
            "</parameter>",
            "</function>",
            "</tool_call>",
            " Done!"
        };

        var partitions = await processor.ExtractPartitionsAsync(tokens);
        
        // OfType keeps only tool-call partitions and drops the content between them. ToList lets
        // Count be read and the list iterated without filtering twice.
        var toolCalls = partitions.OfType<ProcessedOutput.ToolCallOutput>().ToList();
        
        Console.WriteLine($"Found {toolCalls.Count} tool calls:");
        foreach (var toolCall in toolCalls)
        {
            Console.WriteLine($"- {toolCall.Name}: {toolCall.Arguments}");
        }
    }
}
