using System;

namespace GalviTec.Markup
{
    /// <summary>
    /// Conversions from the optional parts of the managed custom styles to the engine's optionals.
    /// </summary>
    internal static unsafe class CustomStyleMarshal
    {
        internal static viz.Optional<T> Opt<T>(T? value) where T : unmanaged
        {
            var result = new viz.Optional<T>();
            if (value.HasValue)
                result.Set(value.Value);
            return result;
        }

        internal static viz.Optional<viz.rc> Opt(Color4? value)
        {
            var result = new viz.Optional<viz.rc>();
            if (value.HasValue)
            {
                viz.rc c = default;
                value.Value.ToNative(&c);
                result.Set(c);
            }
            return result;
        }

        internal static viz.Optional<int> OptInt(int? value) => Opt(value);

        /// <summary>The category and description texts kept with a markup block.</summary>
        internal static viz.MarkupTextData Texts(void* block) => viz.EngineState<viz.MarkupTextData>.Of(block);
    }
}
