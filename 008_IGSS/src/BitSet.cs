namespace IGSS
{
    /// <summary>
    /// Bit-manipulation set. 
    /// </summary>
    /// <remarks>
    /// The maximum number of bits is the limit for an integer.
    /// The default bit-value is false
    /// </remarks>
    public class BitSet
    {
        #region Private Attributes
        /// <summary>
        /// Bit-set of bits.
        /// </summary>
        private bool[] bitSet;
        #endregion

        #region Indexer
        /// <summary>
        /// Get or set the bit with the given index.
        /// </summary>
        public bool this[int index]
        {
            get { return isBitSet(index); }
            set { setBitTo(index,value); }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bitCount">
        /// Defines the number of bits that are available in this BitSet object.
        /// </param>
        public BitSet(int bitCount)
        {
            // Holds one bool per bit; indices outside 0 to bitCount-1 throw
            // IndexOutOfRangeException.
            bitSet = new bool[bitCount];
        }
        #endregion

        #region isBitSet
        /// <summary>
        /// Is the specified bit set or not?
        /// </summary>
        /// <param name="bitNo">
        /// Bit to return. The first bit has index 0.
        /// </param>
        /// <returns>
        /// True = bit is set or false if bit is not set.
        /// </returns>
        public bool isBitSet(int bitNo)
        {
            return bitSet[bitNo];
        }
        #endregion

        #region setBitTo
        /// <summary>
        /// Set a bit to the given bitValue. This does not change other bits.
        /// </summary>
        /// <param name="bitNo">
        /// Number (index) of bit to set. The first bit has index 0.
        /// </param>
        /// <param name="bitValue">
        /// Bit value to which this bit should be set.
        /// </param>
        public void setBitTo(int bitNo,bool bitValue)
        {
            bitSet[bitNo] = bitValue;
        }
        #endregion

        ////////////////////////////////////////////////////////////////////

        #region setBit
        /// <summary>
        /// Set bit with the given number (index). This does not change other bits.
        /// </summary>
        /// <param name="bitNo">
        /// Number (index) of bit to set. The first bit has index 0.
        /// </param>
        public void setBit(int bitNo)
        {
            setBitTo(bitNo,true);
        }
        #endregion

        #region clearBit
        /// <summary>
        /// Clear bit with the given number (index). This does not change other bits.
        /// </summary>
        /// <param name="bitNo">
        /// Number (index) of bit to clear. The first bit has index 0.
        /// </param>
        public void clearBit(int bitNo)
        {
            setBitTo(bitNo,false);
        }
        #endregion

        #region toggleBit
        /// <summary>
        /// Toggle a specific bit. This does not change other bits.
        /// </summary>
        /// <param name="bitNo">
        /// Number (index) of bit to toggle. The first bit has index 0.
        /// </param>
        public void toggleBit(int bitNo)
        {
            setBitTo(bitNo,!bitSet[bitNo]);
        }
        #endregion

        ////////////////////////////////////////////////////////////////////

        #region setAllTo
        /// <summary>
        /// Set all bits to the value of the given parameter.
        /// </summary>
        /// <param name="bitValue">
        /// Bit value to which all bits should be set.
        /// </param>
        public void setAllTo(bool bitValue)
        {
            for (int x = 0; x < bitSet.Length; x++) bitSet[x] = bitValue;
        }
        #endregion

        #region clearAll
        /// <summary>
        /// Clear all bits (set to false);
        /// </summary>
        public void clearAll()
        {
            setAllTo(false);
        }
        #endregion

        #region setAll
        /// <summary>
        /// Set all bits (set to true)
        /// </summary>
        public void setAll()
        {
            setAllTo(true);
        }
        #endregion
    }
}
