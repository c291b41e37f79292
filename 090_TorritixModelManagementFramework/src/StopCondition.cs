using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace Torritix.ModelManagement.Framework.PromptTemplating
{
    /// <summary>
    /// Represents some condition necessary to stop some action.
    /// </summary>
    /// <remarks>
    /// Use static factory methods to create instances of this abstract type.
    /// </remarks>
    public abstract record StopCondition : Condition
    {
        /// <summary>
        /// Creates a <see cref="TokenStopCondition"/> with the specified <paramref name="value"/>
        /// and whether or not to <paramref name="trim"/> the value before comparing.
        /// </summary>
        /// <param name="value">The value to match.</param>
        /// <param name="trim">Whether or not to trim the work value before comparing.</param>
        public static TokenStopCondition Token(string value, bool trim = false)
            => new(value, trim);

        /// <summary>
        /// Creates a <see cref="ValidJsonStopCondition"/> that attempts to deserialize the
        /// state buffer as it is.
        /// </summary>
        public static ValidJsonStopCondition ValidJson()
            => new(s => s);

        /// <summary>
        /// Creates a <see cref="ValidJsonStopCondition"/> that attempts to deserialize the
        /// output of the <paramref name="transform"/> function, which takes the value of
        /// the state buffer.
        /// </summary>
        /// <param name="transform">The function that transforms the state buffer.</param>
        /// <remarks>
        /// Using the <paramref name="transform"/> function, users can transform the output
        /// from the LLM to strip tokens that indicate a code block (such as the special
        /// tokens for fenced code blocks), or any other transformation.
        /// </remarks>
        public static ValidJsonStopCondition ValidJson(Func<string, string> transform)
            => new(transform);

        /// <summary>
        /// Creates a <see cref="ContentEndsWithStopCondition"/> with the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value">The value to match.</param>
        public static ContentEndsWithStopCondition EndsWith(string value)
            => new(value);

        /// <summary>
        /// Creates a <see cref="ContainsStopCondition"/> with the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value">The value to search for.</param>
        public static ContainsStopCondition Contains(string value)
            => new(value);

        /// <summary>
        /// Creates a <see cref="NeverStopCondition"/>, which will never be met.
        /// </summary>
        public static NeverStopCondition Never()
            => new();


        #region Abstract record class pattern stuff.
        /// <summary>
        /// Identifies the exact run-time type of an <see cref="Condition"/> object.
        /// </summary>
        protected override Type EqualityContract => typeof(StopCondition);

        /// <summary>
        /// Returns a string representation of the current object.
        /// </summary>
        public override string ToString()
        {
            // The space before the closing brace is written only when PrintMembers added
            // something, keeping "Name { }" and "Name { a = b }" consistent.
            var builder = new StringBuilder();
            builder.Append(nameof(StopCondition));
            builder.Append(" { ");
            if (this.PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');

            return builder.ToString();
        }

        /// <summary>
        /// Adds the contents of the record to the specified <see cref="StringBuilder"/>.
        /// </summary>
        /// <param name="builder">The instance to which the contents of the record should be added.</param>
        /// <returns>
        /// <value>true</value> if the contents of the record were added to <paramref name="builder"/>;
        /// otherwise, <value>false</value>.
        /// </returns>
        protected override bool PrintMembers(StringBuilder builder)
            => base.PrintMembers(builder);

        /// <summary>
        /// Returns a hash code for the current object.
        /// </summary>
        public override int GetHashCode()
            => base.GetHashCode();

        /// <summary>
        /// Indicates whether a specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        /// <value>true</value> if the specified object is equal to the current object; otherwise, <value>false</value>.
        /// </returns>
        public virtual bool Equals(StopCondition? other)
            => ReferenceEquals(this, other) || base.Equals(other);

        /// <summary>
        /// Copy constructor for derived types.
        /// </summary>
        /// <param name="original">The instance from which to copy.</param>
        protected StopCondition(StopCondition original) : base(original)
        {
        }

        /// <summary>
        /// The type-specific default constructor for derived types.
        /// </summary>
        protected StopCondition()
        {
        }

        #endregion

        /// <summary>
        /// Represents a condition that is met when the Token value is encountered.
        /// </summary>
        /// <remarks>
        /// Use static factory methods to create instances.
        /// </remarks>
        public record TokenStopCondition : StopCondition
        {
            /// <summary>
            /// Neither argument is validated, so a null Value is stored as is. With a null Value,
            /// comparing it with a non-null chunk gives No rather than throwing.
            /// </summary>
            public TokenStopCondition(string Value, bool Trim)
            {
                this.Value = Value;
                this.Trim = Trim;
            }

            /// <summary>
            /// Identifies the exact run-time type of an <see cref="Condition"/> object.
            /// </summary>
            protected override Type EqualityContract => typeof(TokenStopCondition);

            /// <summary>
            /// The value to search.
            /// </summary>
            public string Value { get; init; }

            /// <summary>
            /// True if the search value should be trimmed before comparison.
            /// </summary>
            public bool Trim { get; init; }

            /// <summary>
            /// Returns true if the <see cref="Value"/> matches the provided <paramref name="value"/>.
            /// </summary>
            /// <param name="value">The source to search.</param>
            /// <param name="stateBuffer">A string that contains the entire response from the LLM.</param>
            /// <returns>True if the <see cref="Value"/> matches the provided <paramref name="value"/>.</returns>
            public override Condition.Result Satisfies(string value, string stateBuffer)
            {
                // Only the chunk is trimmed, not Value. A Value with leading or trailing
                // whitespace therefore never matches when Trim is true. A null chunk throws here
                // when Trim is true.
                if (Trim)
                    value = value.Trim();

                // The whole chunk must equal Value; partial matches give No, and stateBuffer is
                // not used. The comparison uses the invariant culture rather than ordinal rules,
                // so some strings can compare equal here where an ordinal comparison would not.
                if (!string.Equals(Value, value, StringComparison.InvariantCulture))
                    return Result.No;

                return Result.Yes;
            }

            /// <summary>
            /// Returns a string representation of the current object.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.Append(nameof(TokenStopCondition));
                builder.Append(" { ");
                if (this.PrintMembers(builder))
                    builder.Append(' ');
                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// Adds the contents of the record to <paramref name="builder"/>.
            /// </summary>
            /// <param name="builder">The instance to which contents of the record should be added.</param>
            /// <returns>
            /// <value>true</value> if the contents of the record are added to <paramref name="builder"/>;
            /// otherwise, <value>false</value>.
            /// </returns>
            protected override bool PrintMembers(StringBuilder builder)
            {
                // The ", " separator is written only when the base printed members. This always
                // returns true because both members are always written. Example: Token("\n\n")
                // prints Value followed by ", Trim = False".
                if (base.PrintMembers(builder))
                    builder.Append(", ");
                builder.Append("Value = ");
                builder.Append(Value);
                builder.Append(", Trim = ");
                builder.Append(Trim.ToString());
                return true;
            }

            /// <summary>
            /// Returns a hash code for the current object.
            /// </summary>
            public override int GetHashCode()
                => (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Value)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Trim);

            /// <summary>
            /// Indicates whether a specified object is equal to the current object.
            /// </summary>
            /// <param name="other">The object to compare with the current object.</param>
            /// <returns>
            /// <value>true</value> if the specified object is equal to the current object; otherwise, <value>false</value>.
            /// </returns>
            public virtual bool Equals(TokenStopCondition? other)
                => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(Value, other.Value) && EqualityComparer<bool>.Default.Equals(Trim, other.Trim);

            /// <summary>
            /// Copy constructor for derived types.
            /// </summary>
            /// <param name="original">The instance from which to copy.</param>
            protected TokenStopCondition(TokenStopCondition original) : base(original)
            {
                // Used by `with` expressions; both members are copied, so `cond with { Value = "x"
                // }` keeps Trim.
                Value = original.Value;
                Trim = original.Trim;
            }

            /// <summary>
            /// Deconstructor for the type.
            /// </summary>
            /// <param name="Value">The value to write the <see cref="Value"/> to.</param>
            /// <param name="Trim">The value to write <see cref="Trim"/> to.</param>
            public void Deconstruct(out string Value, out bool Trim)
            {
                // Enables positional patterns such as `cond is TokenStopCondition(var v, _)`.
                Value = this.Value;
                Trim = this.Trim;
            }
        }

        /// <summary>
        /// Represents a condition that is met when the state buffer contains parseable JSON.
        /// </summary>
        /// <remarks>
        /// Use static factory methods to create instances.
        /// </remarks>
        public record ValidJsonStopCondition : StopCondition
        {
            /// <summary>
            /// Transform is not validated. With a null Transform, the call inside the try throws
            /// every time, so Satisfies always gives No.
            /// </summary>
            public ValidJsonStopCondition(Func<string, string> Transform)
            {
                this.Transform = Transform;
            }

            /// <summary>
            /// Identifies the exact run-time type of an <see cref="Condition"/> object.
            /// </summary>
            protected override Type EqualityContract => typeof(ValidJsonStopCondition);

            /// <summary>
            /// The function that transforms the state buffer to enable enhanced detection of JSON.
            /// </summary>
            public Func<string, string> Transform { get; init; }

            /// <summary>
            /// Returns true if the value of <see cref="Transform"/> can be parsed as valid JSON.
            /// </summary>
            /// <param name="value">The source to search.</param>
            /// <param name="stateBuffer">A string that contains the entire response from the LLM.</param>
            /// <returns>True if the value can be parsed as valid JSON.</returns>
            public override Condition.Result Satisfies(string value, string stateBuffer)
            {
                // The whole transformed buffer is parsed on every call, so the cost grows with the
                // response length. The parsed object is discarded; only whether parsing succeeds
                // matters.
                try
                {
                    // Example: the buffer `{"a":1` fails to parse and gives No. Once `}` arrives,
                    // `{"a":1}` parses and gives Yes. A bare primitive such as `42` or `true` also
                    // parses, so a buffer that begins with one can satisfy this before any object
                    // appears.
                    JsonConvert.DeserializeObject(Transform(stateBuffer));
                    return Result.Yes;
                }
                catch
                {
                    // Every exception becomes No rather than propagating, whether it comes from
                    // the parser or from Transform itself. A Transform that throws on partial text
                    // therefore just delays the stop.
                    return Result.No;
                }
            }

            /// <summary>
            /// Returns a string representation of the current object.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.Append(nameof(ValidJsonStopCondition));
                builder.Append(" { ");
                if (this.PrintMembers(builder))
                    builder.Append(' ');
                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// Adds the contents of the record to <paramref name="builder"/>.
            /// </summary>
            /// <param name="builder">The instance to which contents of the record should be added.</param>
            /// <returns>
            /// <value>true</value> if the contents of the record are added to <paramref name="builder"/>;
            /// otherwise, <value>false</value>.
            /// </returns>
            protected override bool PrintMembers(StringBuilder builder)
            {
                if (base.PrintMembers(builder))
                    builder.Append(", ");
                builder.Append("Transform = ");
                // Appending a delegate writes its type name, not the transformation. Conditions
                // with different transforms therefore print the same text.
                builder.Append(Transform);
                return true;
            }

            /// <summary>
            /// Returns a hash code for the current object.
            /// </summary>
            public override int GetHashCode()
                => base.GetHashCode() * -1521134295 + EqualityComparer<Func<string, string>>.Default.GetHashCode(Transform);

            /// <summary>
            /// Indicates whether a specified object is equal to the current object.
            /// </summary>
            /// <param name="other">The object to compare with the current object.</param>
            /// <returns>
            /// <value>true</value> if the specified object is equal to the current object; otherwise, <value>false</value>.
            /// </returns>
            public virtual bool Equals(ValidJsonStopCondition? other)
                => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<Func<string, string>>.Default.Equals(Transform, other.Transform);

            /// <summary>
            /// Copy constructor for derived types.
            /// </summary>
            /// <param name="original">The instance from which to copy.</param>
            protected ValidJsonStopCondition(ValidJsonStopCondition original) : base(original)
            {
                // The copy shares the same delegate instance, so a `with` copy transforms
                // identically. Equality on Transform is delegate equality (same method and same
                // target). Two separately written lambdas with identical bodies can therefore make
                // otherwise equal conditions compare unequal.
                Transform = original.Transform;
            }

            /// <summary>
            /// Deconstructor for the type.
            /// </summary>
            /// <param name="Transform">The value to write the <see cref="Transform"/> to.</param>
            public void Deconstruct(out Func<string, string> Transform)
            {
                // Hands out the same delegate instance held by this record.
                Transform = this.Transform;
            }
        }

        /// <summary>
        /// Represents a condition that is met when the state buffer ends with the specified value.
        /// </summary>
        /// <remarks>
        /// Use static factory methods to create instances.
        /// </remarks>
        public record ContentEndsWithStopCondition : StopCondition
        {
            /// <summary>
            /// The Value is stored without validation. With a null Value, EndsWith throws on the
            /// first Satisfies call.
            /// </summary>
            public ContentEndsWithStopCondition(string Value)
            {
                this.Value = Value;
            }

            /// <summary>
            /// Identifies the exact run-time type of an <see cref="Condition"/> object.
            /// </summary>
            protected override Type EqualityContract => typeof(ContentEndsWithStopCondition);

            /// <summary>
            /// The value to search.
            /// </summary>
            public string Value { get; init; }

            /// <summary>
            /// Returns true if the <paramref name="stateBuffer"/> ends with the <see cref="Value"/>.
            /// </summary>
            /// <param name="stateBuffer">The source to search.</param>
            /// <returns>True if the <paramref name="stateBuffer"/> ends with the <see cref="Value"/>.</returns>
            public override Condition.Result Satisfies(string value, string stateBuffer)
            {
                // Like the start variant, this tests the whole stateBuffer and ignores the current
                // chunk. A Value split across chunks matches once the buffer ends with it. Once
                // more text is appended after Value, the check goes back to No. An empty Value
                // matches on the first call, and a null stateBuffer throws.
                if (!stateBuffer.EndsWith(Value, StringComparison.InvariantCulture))
                    return Result.No;

                return Result.Yes;
            }

            /// <summary>
            /// Returns a string representation of the current object.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.Append(nameof(ContentEndsWithStopCondition));
                builder.Append(" { ");
                if (this.PrintMembers(builder))
                    builder.Append(' ');
                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// Adds the contents of the record to <paramref name="builder"/>.
            /// </summary>
            /// <param name="builder">The instance to which contents of the record should be added.</param>
            /// <returns>
            /// <value>true</value> if the contents of the record are added to <paramref name="builder"/>;
            /// otherwise, <value>false</value>.
            /// </returns>
            protected override bool PrintMembers(StringBuilder builder)
            {
                if (base.PrintMembers(builder))
                    builder.Append(", ");
                builder.Append("Value = ");
                builder.Append(Value);
                return true;
            }

            /// <summary>
            /// Returns a hash code for the current object.
            /// </summary>
            public override int GetHashCode()
                => base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Value);

            /// <summary>
            /// Indicates whether a specified object is equal to the current object.
            /// </summary>
            /// <param name="other">The object to compare with the current object.</param>
            /// <returns>
            /// <value>true</value> if the specified object is equal to the current object; otherwise, <value>false</value>.
            /// </returns>
            public virtual bool Equals(ContentEndsWithStopCondition? other)
                => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(Value, other.Value);

            /// <summary>
            /// Copy constructor for derived types.
            /// </summary>
            /// <param name="original">The instance from which to copy.</param>
            protected ContentEndsWithStopCondition(ContentEndsWithStopCondition original) : base(original)
            {
                Value = original.Value;
            }

            /// <summary>
            /// Deconstructor for the type.
            /// </summary>
            /// <param name="Value">The value to write the <see cref="Value"/> to.</param>
            public void Deconstruct(out string Value)
            {
                Value = this.Value;
            }
        }

        /// <summary>
        /// Represents a condition that is met when the value buffer contains the specified value.
        /// </summary>
        /// <remarks>
        /// Use static factory methods to create instances.
        /// </remarks>
        public record ContainsStopCondition : StopCondition
        {
            /// <summary>
            /// The Value is stored without validation. With a null Value, Contains throws on the
            /// first Satisfies call.
            /// </summary>
            public ContainsStopCondition(string Value)
            {
                this.Value = Value;
            }

            /// <summary>
            /// Identifies the exact run-time type of an <see cref="Condition"/> object.
            /// </summary>
            protected override Type EqualityContract => typeof(ContainsStopCondition);

            /// <summary>
            /// The value to search.
            /// </summary>
            public string Value { get; init; }

            /// <summary>
            /// Returns true if the provided <paramref name="value"/> contains the <see cref="Value"/>.
            /// </summary>
            /// <param name="value">The source to search.</param>
            /// <returns>True if the provided <paramref name="value"/> contains the <see cref="Value"/>.</returns>
            public override Condition.Result Satisfies(string value, string stateBuffer)
            {
                // Only the current chunk is searched, so a Value split across two chunks is never
                // found. Example: "END" arriving as "EN" then "D" gives No both times. An empty
                // Value matches every chunk, and a null chunk throws.
                if (!value.Contains(Value, StringComparison.InvariantCulture))
                    return Result.No;

                return Result.Yes;
            }

            /// <summary>
            /// Returns a string representation of the current object.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.Append(nameof(ContainsStopCondition));
                builder.Append(" { ");
                if (this.PrintMembers(builder))
                    builder.Append(' ');
                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// Adds the contents of the record to <paramref name="builder"/>.
            /// </summary>
            /// <param name="builder">The instance to which contents of the record should be added.</param>
            /// <returns>
            /// <value>true</value> if the contents of the record are added to <paramref name="builder"/>;
            /// otherwise, <value>false</value>.
            /// </returns>
            protected override bool PrintMembers(StringBuilder builder)
            {
                if (base.PrintMembers(builder))
                    builder.Append(", ");
                builder.Append("Value = ");
                builder.Append(Value);
                return true;
            }

            /// <summary>
            /// Returns a hash code for the current object.
            /// </summary>
            public override int GetHashCode()
                => base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Value);

            /// <summary>
            /// Indicates whether a specified object is equal to the current object.
            /// </summary>
            /// <param name="other">The object to compare with the current object.</param>
            /// <returns>
            /// <value>true</value> if the specified object is equal to the current object; otherwise, <value>false</value>.
            /// </returns>
            public virtual bool Equals(ContainsStopCondition? other)
                => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(Value, other.Value);

            /// <summary>
            /// Copy constructor for derived types.
            /// </summary>
            /// <param name="original">The instance from which to copy.</param>
            protected ContainsStopCondition(ContainsStopCondition original) : base(original)
            {
                Value = original.Value;
            }

            /// <summary>
            /// Deconstructor for the type.
            /// </summary>
            /// <param name="Value">The value to write the <see cref="Value"/> to.</param>
            public void Deconstruct(out string Value)
            {
                Value = this.Value;
            }
        }

        /// <summary>
        /// Represents a condition that will never be satisfied.
        /// </summary>
        /// <remarks>
        /// Use static factory methods to create instances.
        /// </remarks>
        public record NeverStopCondition : StopCondition
        {
            /// <summary>
            /// Identifies the exact run-time type of an <see cref="Condition"/> object.
            /// </summary>
            protected override Type EqualityContract => typeof(NeverStopCondition);

            /// <summary>
            /// Returns <value>false</value> always.
            /// </summary>
            /// <param name="value">The value to check.</param>
            /// <param name="stateBuffer">A string that contains the entire response from the LLM.</param>
            /// <returns><value>false</value> always.</returns>
            public override Condition.Result Satisfies(string value, string stateBuffer) => Result.No;

            /// <summary>
            /// Returns a string representation of the current object.
            /// </summary>
            public override string ToString()
            {
                // Same layout as the other records. With no members of its own, this prints only
                // what the base writes between the braces.
                var builder = new StringBuilder();
                builder.Append(nameof(NeverStopCondition));
                builder.Append(" { ");
                if (this.PrintMembers(builder))
                    builder.Append(' ');
                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// Adds the contents of the record to <paramref name="builder"/>.
            /// </summary>
            /// <param name="builder">The instance to which contents of the record should be added.</param>
            /// <returns>
            /// <value>true</value> if the contents of the record are added to <paramref name="builder"/>;
            /// otherwise, <value>false</value>.
            /// </returns>
            protected override bool PrintMembers(StringBuilder builder)
                => base.PrintMembers(builder);

            /// <summary>
            /// Returns a hash code for the current object.
            /// </summary>
            public override int GetHashCode()
                => base.GetHashCode();

            /// <summary>
            /// Indicates whether a specified object is equal to the current object.
            /// </summary>
            /// <param name="other">The object to compare with the current object.</param>
            /// <returns>
            /// <value>true</value> if the specified object is equal to the current object; otherwise, <value>false</value>.
            /// </returns>
            public virtual bool Equals(NeverStopCondition? other)
                => ReferenceEquals(this, other) || base.Equals(other);

            /// <summary>
            /// Copy constructor for derived types.
            /// </summary>
            /// <param name="original">The instance from which to copy.</param>
            protected NeverStopCondition(NeverStopCondition original) : base(original)
            {
            }

            /// <summary>
            /// Creates a new instance.
            /// </summary>
            public NeverStopCondition()
            {
            }
        }
    }
}
