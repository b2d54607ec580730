/*
 * Shared coder contracts: ICoder moves data from an input stream to an output stream with optional
 * progress reporting. The property interfaces set options by CoderPropID, write them to a stream,
 * or take them as bytes.
 */
namespace SevenZip
{
	public interface ICodeProgress
	{
		void SetProgress(long inSize, long outSize);
	};

	public enum CoderPropID
	{
		/// <summary>
		/// DefaultProp is pinned to 0, so each following ID takes the next integer in declaration
		/// order: DictionarySize is 1 and EndMarker is 14.
		/// </summary>
		DefaultProp = 0,
		DictionarySize,
		UsedMemorySize,
		Order,
		BlockSize,
		PosStateBits,
		LitContextBits,
		LitPosBits,
		NumFastBytes,
		MatchFinder,
		MatchFinderCycles,
		NumPasses,
		Algorithm,
		NumThreads,
		EndMarker
	};
    public interface ICoder
	{
		void Code(System.IO.Stream inStream, System.IO.Stream outStream,
			long inSize, long outSize, ICodeProgress progress);
	};
    public interface ISetCoderProperties
	{
		void SetCoderProperties(CoderPropID[] propIDs, object[] properties);
	};
    public interface IWriteCoderProperties
	{
		void WriteCoderProperties(System.IO.Stream outStream);
	}
    public interface ISetDecoderProperties
	{
		void SetDecoderProperties(byte[] properties);
	}
}
