// Stand-in for the nomic-embed-text-v1.5 model files, which no package ships: writes small ONNX models of the
// same inputs and outputs. Run as a program with the folder to write to (the models/ folder beside the Nomic
// plug-in); the tests call WriteTo.
using System.Text;

namespace NomicModels;

/// <summary>
/// Writes the two model files the Nomic plug-in loads, models/tokenizer.onnx and
/// models/model_int8.onnx, as small ONNX models of the same inputs and outputs (no package ships
/// the nomic weights): a WordPiece tokenizer (the ONNX Runtime Extensions BertTokenizer op over a
/// vocabulary of letters and common words) and an embedding model that looks up a fixed
/// pseudo-random 768-wide vector per token and token type and zeroes padded positions.
/// </summary>
public static class NomicModelFiles
{
    public static void Main(string[] args) => WriteTo(args.Length > 0 ? args[0] : "models");

    public const int HiddenSize = 768;

    private static readonly string[] Words =
    [
        "the", "a", "on", "in", "of", "and", "is", "to", "cat", "dog", "sat", "mat", "sits", "rug", "stock", "prices",
        "fell", "market", "search", "query", "document", "clustering", "classification", "_", ":"
    ];

    public static void WriteTo(string modelsDirectory)
    {
        Directory.CreateDirectory(modelsDirectory);
        var vocab = new List<string> { "[PAD]", "[UNK]", "[CLS]", "[SEP]", "[MASK]" };
        vocab.AddRange(Words);
        for (var c = 'a'; c <= 'z'; c++)
        {
            vocab.Add(c.ToString());
            vocab.Add("##" + c);
        }
        for (var c = '0'; c <= '9'; c++)
        {
            vocab.Add(c.ToString());
            vocab.Add("##" + c);
        }
        vocab.AddRange([".", ",", "?", "!", "'", "-"]);

        File.WriteAllBytes(Path.Combine(modelsDirectory, "tokenizer.onnx"), Model(14,
            Graph("tokenizer",
                [Node("BertTokenizer", "ai.onnx.contrib", ["text"], ["input_ids", "token_type_ids", "attention_mask"],
                    StringAttribute("vocab_file", string.Join("\n", vocab)), IntAttribute("do_lower_case", 1), IntAttribute("strip_accents", 1))],
                [],
                [ValueInfo("text", 8, "1")],
                [ValueInfo("input_ids", 7, "n"), ValueInfo("token_type_ids", 7, "n"), ValueInfo("attention_mask", 7, "n")])));

        var random = new Random(768);
        float[] Table(int rows) => Enumerable.Range(0, rows * HiddenSize).Select(_ => (float)(random.NextDouble() * 2 - 1)).ToArray();
        File.WriteAllBytes(Path.Combine(modelsDirectory, "model_int8.onnx"), Model(0,
            Graph("embedding",
                [
                    Node("Gather", "", ["word_embeddings", "input_ids"], ["words"]),
                    Node("Gather", "", ["type_embeddings", "token_type_ids"], ["types"]),
                    Node("Add", "", ["words", "types"], ["embedded"]),
                    Node("Cast", "", ["attention_mask"], ["mask_float"], IntAttribute("to", 1)),
                    Node("Unsqueeze", "", ["mask_float", "axes"], ["mask"]),
                    Node("Mul", "", ["embedded", "mask"], ["last_hidden_state"]),
                ],
                [FloatTensor("word_embeddings", [vocab.Count, HiddenSize], Table(vocab.Count)),
                 FloatTensor("type_embeddings", [2, HiddenSize], Table(2)),
                 LongTensor("axes", [1], [2])],
                [ValueInfo("input_ids", 7, "batch", "sequence"), ValueInfo("token_type_ids", 7, "batch", "sequence"), ValueInfo("attention_mask", 7, "batch", "sequence")],
                [ValueInfo("last_hidden_state", 1, "batch", "sequence", HiddenSize)])));
    }

    // The ONNX file format is protocol buffers: each field is a key (field number << 3 | wire
    // type) followed by a varint or by a length and the bytes of a nested message or string.

    private static byte[] Model(int extensionsOpset, byte[] graph)
    {
        var model = new Proto().Varint(1, 8).Bytes(2, "tests").Message(8, new Proto().Varint(2, 17)).Message(7, graph);
        if (extensionsOpset > 0)
        {
            model.Message(8, new Proto().Bytes(1, "ai.onnx.contrib").Varint(2, 1));
        }
        return model.ToArray();
    }

    private static byte[] Graph(string name, byte[][] nodes, byte[][] initializers, byte[][] inputs, byte[][] outputs)
    {
        var graph = new Proto();
        foreach (var node in nodes) graph.Message(1, node);
        graph.Bytes(2, name);
        foreach (var initializer in initializers) graph.Message(5, initializer);
        foreach (var input in inputs) graph.Message(11, input);
        foreach (var output in outputs) graph.Message(12, output);
        return graph.ToArray();
    }

    private static byte[] Node(string opType, string domain, string[] inputs, string[] outputs, params byte[][] attributes)
    {
        var node = new Proto();
        foreach (var input in inputs) node.Bytes(1, input);
        foreach (var output in outputs) node.Bytes(2, output);
        node.Bytes(3, opType + "_" + outputs[0]).Bytes(4, opType);
        foreach (var attribute in attributes) node.Message(5, attribute);
        if (domain.Length > 0) node.Bytes(7, domain);
        return node.ToArray();
    }

    private static byte[] IntAttribute(string name, long value) => new Proto().Bytes(1, name).Varint(3, value).Varint(20, 2).ToArray();

    private static byte[] StringAttribute(string name, string value) => new Proto().Bytes(1, name).Bytes(4, value).Varint(20, 3).ToArray();

    private static byte[] FloatTensor(string name, long[] dims, float[] values)
    {
        var raw = new byte[values.Length * 4];
        Buffer.BlockCopy(values, 0, raw, 0, raw.Length);
        return Tensor(name, dims, 1, raw);
    }

    private static byte[] LongTensor(string name, long[] dims, long[] values)
    {
        var raw = new byte[values.Length * 8];
        Buffer.BlockCopy(values, 0, raw, 0, raw.Length);
        return Tensor(name, dims, 7, raw);
    }

    private static byte[] Tensor(string name, long[] dims, int dataType, byte[] raw)
    {
        var tensor = new Proto();
        foreach (var dim in dims) tensor.Varint(1, dim);
        return tensor.Varint(2, dataType).Bytes(8, name).Bytes(9, raw).ToArray();
    }

    /// <summary>
    /// A named tensor input or output; a dimension is a size (int) or a symbolic name (string).
    /// </summary>
    private static byte[] ValueInfo(string name, int elementType, params object[] dims)
    {
        var shape = new Proto();
        foreach (var dim in dims)
        {
            shape.Message(1, dim is int size ? new Proto().Varint(1, size) : new Proto().Bytes(2, (string)dim));
        }
        var tensorType = new Proto().Varint(1, elementType).Message(2, shape);
        return new Proto().Bytes(1, name).Message(2, new Proto().Message(1, tensorType)).ToArray();
    }

    private sealed class Proto
    {
        private readonly MemoryStream _stream = new();

        public Proto Varint(int field, long value)
        {
            Key(field, 0);
            Write((ulong)value);
            return this;
        }

        public Proto Bytes(int field, string value) => Bytes(field, Encoding.UTF8.GetBytes(value));

        public Proto Bytes(int field, byte[] value)
        {
            Key(field, 2);
            Write((ulong)value.Length);
            _stream.Write(value);
            return this;
        }

        public Proto Message(int field, Proto value) => Bytes(field, value.ToArray());

        public Proto Message(int field, byte[] value) => Bytes(field, value);

        public byte[] ToArray() => _stream.ToArray();

        private void Key(int field, int wireType) => Write((ulong)((field << 3) | wireType));

        private void Write(ulong value)
        {
            do
            {
                var b = (byte)(value & 0x7F);
                value >>= 7;
                _stream.WriteByte(value != 0 ? (byte)(b | 0x80) : b);
            } while (value != 0);
        }
    }
}
