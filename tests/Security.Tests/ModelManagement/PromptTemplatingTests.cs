/*
 * Checks the prompt formatter's Jinja engine from end to end. Chat template files from the test
 * output, and inline template text written to temporary files, are built through
 * PromptFormatter.FromFile and rendered against a record context or a plain dictionary. The
 * expected strings pin down whitespace control, filters, macros, raw blocks, culture-independent
 * number reading, and the exceptions raised by a broken template and by a template that raises.
 * The last tests feed token arrays, or an async stream that fails, to the tool output processors.
 * They check how tokens split into content, think and tool call partitions, and that a processor
 * used again after a failed stream starts clean.
 */
using System.Globalization;
using Torritix.ModelManagement.Framework.PromptTemplating;

namespace Security.Tests.ModelManagement;

/// <summary>
/// Chat templates rendered by the prompt formatter's own Jinja engine, with the variables Hugging
/// Face passes to a chat template.
/// </summary>
public class PromptTemplatingTests
{
    /// <summary>
    /// Shared four-turn conversation: system, user, assistant, user. After the system message the
    /// roles alternate and the last turn is the user's. The expected outputs below either end in an
    /// open assistant turn or leave the next turn to the model. Some of them begin with &lt;s&gt;,
    /// which matches the first token given here.
    /// </summary>
    private static readonly DefaultPromptContext Conversation = new(
    [
        new("system", "You are helpful."), new("user", "Hi there"), new("assistant", "Hello!"), new("user", "What is 2+2?")
    ], true, "<s>", "</s>");

    /// <summary>
    /// The path is resolved under AppContext.BaseDirectory, so the .jinja files must be copied to
    /// ModelManagement/Templates in the test output. A new formatter is built on every call, so no
    /// engine state carries from one render to the next.
    /// </summary>
    private static string Render(string templateFile, DefaultPromptContext context) =>
        PromptFormatter.FromFile<DefaultPromptContext>(Path.Combine(AppContext.BaseDirectory, "ModelManagement", "Templates", templateFile))
            .Build().Format(context);

    /// <summary>
    /// Renders template text given inline. The builder is reached here only through FromFile, so
    /// the text is written to a file first.
    /// </summary>
    private static string RenderText(string template, Dictionary<string, object> context, bool trimAndStripBlocks = false)
    {
        // GetTempFileName creates an empty file with a unique name. The finally block deletes it
        // even when Build or Format throws, which happens in the invalid-template test.
        var file = Path.GetTempFileName();
        try
        {
            File.WriteAllText(file, template);
            var builder = PromptFormatter.FromFile<Dictionary<string, object>>(file);
            // Trim and left-strip are switched on only when asked for. Most inline cases therefore
            // render with the builder's plain whitespace handling, and only the trim test sees the
            // tag lines removed.
            return (trimAndStripBlocks ? builder.WithTrimBlocks().WithLeftStripBlocks() : builder).Build().Format(context);
        }
        finally
        {
            File.Delete(file);
        }
    }

    /// <summary>
    /// Each case renders one file against Conversation and compares the whole string. Any change in
    /// newlines or spaces around the special tokens therefore fails the case, which matters because
    /// one file joins turns with newlines and another joins them with none.
    /// </summary>
    [Theory]
    [InlineData("phi-3.jinja", "<|system|>\nYou are helpful.<|end|>\n<|user|>\nHi there<|end|>\n<|assistant|>\nHello!<|end|>\n<|user|>\nWhat is 2+2?<|end|>\n<|assistant|>\n")]
    [InlineData("phi-4.jinja", "<|system|>You are helpful.<|end|><|user|>Hi there<|end|><|assistant|>Hello!<|end|><|user|>What is 2+2?<|end|><|assistant|>")]
    [InlineData("llama-3.jinja", "<s><|start_header_id|>system<|end_header_id|>\n\nYou are helpful.<|eot_id|><|start_header_id|>user<|end_header_id|>\n\nHi there<|eot_id|><|start_header_id|>assistant<|end_header_id|>\n\nHello!<|eot_id|><|start_header_id|>user<|end_header_id|>\n\nWhat is 2+2?<|eot_id|><|start_header_id|>assistant<|end_header_id|>\n\n")]
    [InlineData("llama-3.1.jinja", "<s><|start_header_id|>system<|end_header_id|>\n\nCutting Knowledge Date: December 2023\nToday Date: 26 Jul 2024\n\nYou are helpful.<|eot_id|><|start_header_id|>user<|end_header_id|>\n\nHi there<|eot_id|><|start_header_id|>assistant<|end_header_id|>\n\nHello!<|eot_id|><|start_header_id|>user<|end_header_id|>\n\nWhat is 2+2?<|eot_id|><|start_header_id|>assistant<|end_header_id|>\n\n")]
    [InlineData("mistral.jinja", "<s> [INST] You are helpful.\n\nHi there [/INST] Hello!</s> [INST] What is 2+2? [/INST]")]
    public void RealChatTemplatesRender(string templateFile, string expected)
    {
        Assert.Equal(expected, Render(templateFile, Conversation));
    }

    /// <summary>
    /// A Dictionary&lt;string, string&gt; also works as the context type. Each entry becomes a
    /// top-level variable, so "&lt;s&gt;" followed by "Ada" renders as "&lt;s&gt;Ada".
    /// </summary>
    [Fact]
    public void ADictionaryOfStringsPassesItsEntries()
    {
        // The temp-file steps are repeated here rather than calling RenderText, because that
        // helper only takes Dictionary<string, object>.
        var file = Path.GetTempFileName();
        try
        {
            File.WriteAllText(file, "{{ bos_token }}{{ name }}");
            var formatter = PromptFormatter.FromFile<Dictionary<string, string>>(file).Build();
            Assert.Equal("<s>Ada", formatter.Format(new() { ["bos_token"] = "<s>", ["name"] = "Ada" }));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void ATemplateThatRaisesAnExceptionRefusesTheConversation()
    {
        // Two user turns in a row break the alternation the template checks for. The with
        // expression copies the record, so the shared Conversation keeps its four messages for the
        // other tests.
        var context = Conversation with { Messages = [new("user", "Hi"), new("user", "Hi again")] };

        // The raise inside the template comes out as InvalidOperationException carrying the
        // template's own message, so no rendered prompt is returned for such a conversation.
        var error = Assert.Throws<InvalidOperationException>(() => Render("mistral.jinja", context));
        Assert.Contains("conversation roles must alternate", error.Message);
    }

    [Fact]
    public void AnInvalidTemplateIsRefusedWhenBuilt()
    {
        // The unclosed if is rejected with ArgumentException while the template is built, so the
        // empty context is never formatted.
        Assert.Throws<ArgumentException>(() => RenderText("{% if x %}never closed", new()));
    }

    /// <summary>
    /// Each case covers one family of helpers: string methods, list concatenation, selectattr and
    /// rejectattr with the equalto, == and in tests, select with gt against a fraction, tojson
    /// spacing, indent leaving the first line alone, dictsort, dict.get with defaults, strftime_now
    /// compared with itself, comment and tag whitespace control, raw blocks, trailing minus
    /// trimming, loop.changed, and macros with default and keyword arguments.
    /// </summary>
    [Theory]
    [InlineData("{{ name.lower() }}|{{ name.upper() }}|{{ name.title() }}|{{ name.split(' ')[1] }}|{{ name.split()|length }}", "ada lovelace|ADA LOVELACE|Ada Lovelace|Lovelace|2")]
    [InlineData("{{ (numbers + [4]) | join(',') }}", "1,2,3,4")]
    [InlineData("{{ messages | selectattr('role', 'equalto', 'user') | map(attribute='content') | join(',') }}", "Hi")]
    [InlineData("{{ messages | rejectattr('role', '==', 'user') | map(attribute='role') | join(',') }}", "system,assistant")]
    [InlineData("{{ messages | selectattr('role', 'in', ['user', 'assistant']) | map(attribute='content') | join(',') }}", "Hi,Yo")]
    [InlineData("{{ numbers | select('gt', 1.5) | join(',') }}|{{ ['name', 'x'] | select('in', tool) | join(',') }}", "2,3|name")]
    [InlineData("{{ tool | tojson }}", "{\"name\": \"get_time\", \"parameters\": [1, 2]}")]
    [InlineData("{{ 'a\nb' | indent(2) }}|{% for k, v in tool | dictsort %}{{ k }};{% endfor %}", "a\n  b|name;parameters;")]
    [InlineData("{{ tool.get('name') }}{{ tool.get('missing', '!') }}|{{ messages[0].content or 'none' }}", "get_time!|Sys")]
    [InlineData("{{ strftime_now('Today is %Y') == 'Today is ' ~ strftime_now('%Y') }}", "True")]
    [InlineData("a  {#- note #}  b {#- note -#}  c\n{%- if true %} d {%- endif %}\n", "a  bc d")]
    [InlineData("{% raw %}{{x}} {{ 'a' }}{%endraw%}|{% raw %}{{ x }}  {%- endraw %}", "{{x}} {{ 'a' }}|{{ x }}")]
    [InlineData("a\n{% if true %}b\n{% endif -%}\nc|{% for m in messages %}{{ m.role }}\n{% endfor -%}\n!|{% macro f() %}x\n{% endmacro -%}\n{{ f() }}", "a\nb\nc|system\nuser\nassistant\n!|x\n")]
    [InlineData("{% for n in numbers %}{% if loop.changed(n > 1) %}{{ n }}{% endif %}{% endfor %}", "12")]
    [InlineData("{{ messages | sort(attribute='role') | map(attribute='content') | join(',') }}", "Yo,Sys,Hi")]
    [InlineData("{% macro f(a, b=0) %}{{ a | join('-') }}/{{ b }}{% endmacro %}{{ f([1, 2], 3) }}|{{ f(a=[3, 4, 5]) }}|{{ tool.get('x', {'y': 2, 'z': 3}).z }}", "1-2/3|3-4-5/0|3")]
    public void TheHelpersChatTemplatesUseWork(string template, string expected)
    {
        // Worked examples against this context. Sorting messages by role gives assistant, system,
        // user, so the contents map to "Yo,Sys,Hi". For loop.changed(n > 1) over 1, 2, 3, the
        // first call is true for 1, the value flips to True at 2, and it stays the same at 3,
        // which prints "12".
        var context = new Dictionary<string, object>
        {
            ["name"] = "Ada Lovelace",
            ["numbers"] = new List<object> { 1, 2, 3 },
            ["messages"] = new List<object>
            {
                new Dictionary<string, object> { ["role"] = "system", ["content"] = "Sys" },
                new Dictionary<string, object> { ["role"] = "user", ["content"] = "Hi" },
                new Dictionary<string, object> { ["role"] = "assistant", ["content"] = "Yo" },
            },
            ["tool"] = new Dictionary<string, object> { ["name"] = "get_time", ["parameters"] = new List<object> { 1, 2 } },
        };

        Assert.Equal(expected, RenderText(template, context));
    }

    [Fact]
    public void ANumberWithAFractionIsReadAlikeInEveryCulture()
    {
        // The current culture is saved so the finally block can restore it. Leaving de-DE set
        // would carry over into later tests on the same thread.
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // In de-DE the comma is the decimal separator and the dot groups thousands, so reading
            // 1.5 with the current culture would not give one and a half. The expected "3" shows
            // the literal is read the same in every culture and that the whole-number result
            // prints without a fraction.
            Assert.Equal("3", RenderText("{{ 1.5 * 2 }}", new()));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void TrimAndStripBlocksRemoveTheLinesOfBlockTags()
    {
        // Every block tag sits on its own line, some with leading spaces. Trim removes the newline
        // after each tag and left-strip removes the spaces before it, so only the content line and
        // its newline are left. The single message is the user's, so the system check never hides
        // it.
        const string template = "{% for m in messages %}\n  {% if m.role != 'system' %}\n{{ m.role }}: {{ m.content }}\n  {% endif %}\n{% endfor %}";

        var context = new Dictionary<string, object>
        {
            ["messages"] = new List<object> { new Dictionary<string, object> { ["role"] = "user", ["content"] = "Hi" } },
        };

        Assert.Equal("user: Hi\n", RenderText(template, context, trimAndStripBlocks: true));
    }

    [Fact]
    public void TheTextAfterABlockIsTrimmedOnlyByItsEndTag()
    {
        // The -%} on the for tag removes the newline and the two spaces before "*", and {%- on
        // endfor removes the newline after each item, so the items run together as "* anchor*
        // buoy". The newline after endfor stays, because that tag has no minus on its right.
        const string template = "{% for i in items -%}\n  * {{ i }}\n{%- endfor %}\nCount: {{ items|length }}";

        var context = new Dictionary<string, object> { ["items"] = new List<object> { "anchor", "buoy" } };

        Assert.Equal("* anchor* buoy\nCount: 2", RenderText(template, context));
        // A `-%}` or `-}}` trims only the text right after it, not the text in the next block.
        Assert.Equal("a  b|c  d", RenderText("{% if true %}a{% endif -%}\n{% if true %}  b{% endif %}|{{ 'c' -}}\n{% if true %}  d{% endif %}", new()));
    }

    [Fact]
    public async Task ToolOutputWithoutThinkOrCodeMarkersIsContentAndToolCalls()
    {
        // The same answer is written in the JSON and the XML tool-call syntax, and both processors
        // must give the same partitions.
        string[] json = ["Hello", " world", "<tool_call>", "{\"name\": \"now\", \"arguments\": {}}", "</tool_call>"];
        string[] xml = ["Hello", " world", "<tool_call>", "<function=now>", "</function>", "</tool_call>"];
        // Plain tokens stay separate, one ContentOutput per token. The marker tokens and the call
        // body collapse into one ToolCallOutput whose arguments are the JSON text {}, and in the
        // XML form a function with no parameters yields {} as well.
        ProcessedOutput[] expected = [new ProcessedOutput.ContentOutput("Hello"), new ProcessedOutput.ContentOutput(" world"), new ProcessedOutput.ToolCallOutput("now", "{}")];

        Assert.Equal(expected, await JsonToolOutputProcessor.Builder.WithDefaultToolStartAndStopConditions().WithDefaultNameKeyPattern()
            .WithDefaultArgumentsKeyPattern().Build().ExtractPartitionsAsync(json, CancellationToken.None));
        // The XML processor's think and code conditions are cleared, so only its tool markers can
        // open a partition.
        Assert.Equal(expected, await XMLToolOutputProcessor.Builder.ClearThinkConditions().ClearCodeConditions().Build()
            .ExtractPartitionsAsync(xml, CancellationToken.None));
    }

    [Fact]
    public async Task PureJsonToolCallsLeaveTheThinkAndToolMarkersInForce()
    {
        // The last token is a JSON object with name and arguments but no tool markers around it.
        // It is expected as a second tool call, which WithPureJsonToolCalls allows while the think
        // and tool markers still take effect.
        string[] tokens = ["<think>", "hmm", "</think>", "\n", "Sure", "<tool_call>", "{\"name\": \"now\", \"arguments\": {}}", "</tool_call>", "{\"name\": \"later\", \"arguments\": {}}"];
        // The think markers themselves come out as ThinkOutput along with the text between them.
        // The newline after the closing marker is already content.
        ProcessedOutput[] expected = [new ProcessedOutput.ThinkOutput("<think>"), new ProcessedOutput.ThinkOutput("hmm"), new ProcessedOutput.ThinkOutput("</think>"),
            new ProcessedOutput.ContentOutput("\n"), new ProcessedOutput.ContentOutput("Sure"), new ProcessedOutput.ToolCallOutput("now", "{}"), new ProcessedOutput.ToolCallOutput("later", "{}")];

        Assert.Equal(expected, await JsonToolOutputProcessor.Builder.WithDefaultThinkStartAndStopConditions().WithDefaultToolStartAndStopConditions()
            .WithDefaultNameKeyPattern().WithDefaultArgumentsKeyPattern().WithPureJsonToolCalls().Build().ExtractPartitionsAsync(tokens, CancellationToken.None));
    }

    /// <summary>
    /// Opens a think section, then throws after an await, so the exception reaches the processor in
    /// the middle of the stream while it is inside think mode.
    /// </summary>
    private static async IAsyncEnumerable<string> AnswerThatFailsWhileThinking()
    {
        yield return "<think>";
        await Task.Yield();
        throw new IOException("generation failed");
    }

    [Fact]
    public async Task AStreamAfterAFailedOneStartsAfresh()
    {
        // One processor instance serves both calls.
        var processor = MistralToolOutputProcessor.Builder.WithDefaultThinkStartAndStopConditions().Build();
        await Assert.ThrowsAsync<IOException>(() => processor.ExtractPartitionsAsync(AnswerThatFailsWhileThinking(), CancellationToken.None));

        // The second call must give plain content. The think mode that the failed stream left open
        // must not carry over to the next call on the same instance.
        Assert.Equal([new ProcessedOutput.ContentOutput("Hello")], await processor.ExtractPartitionsAsync(["Hello"], CancellationToken.None));
    }
}
