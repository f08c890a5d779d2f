/*
 * Keeps an ordered list of at most 32 SeqItem entries in a fixed array that is held packed from
 * slot 0, so the number of filled slots is also the next free slot. Adding, inserting and deleting
 * all rely on that packing, and EliminateGaps restores it after a slot is removed. The indexer and
 * GetSequenceItem reach only slots below that count. XML reading appends each item through
 * AddItem, and XML writing emits the count before the items.
 */
using System;
using System.Xml;
using System.Collections;
using LorvoTia.Dialog;
namespace JalviNo.IC2 {
	
	[Serializable]
	public class Sequence : IDisposable {
		/// <summary>
		/// Always 32 slots long, and the loops below hard-code that size.
		/// </summary>
		private SeqItem[]	m_Sequence;

		public	 Sequence () {
			m_Sequence = new SeqItem[32];
			Clear();
		}
		public	Sequence(Sequence Seq) : base () {
			m_Sequence = new SeqItem [ 32 ];
			Copy(Seq);
		}

		/// <summary>
		/// Clear has just emptied every slot, so each non-null source slot gets a fresh SeqItem.
		/// The source indexer returns null beyond the source's count, so slots past it stay empty.
		/// </summary>
		public void Copy (Sequence Seq) {
			if (Seq != null) {
				Clear();		// Delete whatever you have in there
				
				for (int Inx=0; Inx < m_Sequence.Length; Inx++) {
					if ((m_Sequence [ Inx ] == null) && (Seq [ Inx ] != null)) {
						m_Sequence [ Inx ] = new SeqItem ();
						m_Sequence [ Inx ].Copy (Seq [ Inx ]);
					} else if ((m_Sequence [ Inx ] != null) && (Seq [ Inx ] != null)) {
						m_Sequence [ Inx ].Copy (Seq [ Inx ]);
					} else if ((m_Sequence [ Inx ] != null) && (Seq [ Inx ] == null)) {
						m_Sequence [ Inx ] = null;
					}	// else Both are null => Nothing to do
				}
			}
		}

		/// <summary>
		/// Same walk as Copy, but each item is copied with the given Port and the source item's own
		/// data type.
		/// </summary>
		public	void Copy ( Sequence Seq, byte Port ) {
			if ( Seq != null ) {
				Clear();		// Delete whatever you have in there
				
				for ( int Inx = 0; Inx < m_Sequence.Length; Inx ++ ) {
					if ( ( m_Sequence [ Inx ] == null ) && ( Seq [ Inx ] != null ) ) {
						m_Sequence [ Inx ] = new SeqItem();
						m_Sequence [ Inx ].Copy(Seq [ Inx ], Port, Seq[Inx].SeqDataType );
					} else if ( ( m_Sequence [ Inx ] != null ) && ( Seq [ Inx ] != null ) ) {
						m_Sequence [ Inx ].Copy( Seq [ Inx ], Port, Seq[Inx].SeqDataType );
					} else if ( ( m_Sequence [ Inx ] != null ) && ( Seq [ Inx ] == null ) ) {
						m_Sequence [ Inx ] = null;
					}	// else Both are null => Nothing to do
				}
			}
		}
		
		#region	Implementation of IDisposable
		public	void Dispose() {
			m_Sequence = null;
		}
		#endregion

		#region Properties 
		public int	Count { get { return GetCount(); } }
		/// <summary>
		/// Only slots below the current count can be read or replaced. A set at or past the count
		/// is ignored, so it cannot append.
		/// </summary>
		public SeqItem	this [ int iSeqIndex ] { 
			set {
				// Edit Entry
				if ( (0 <= iSeqIndex) && (iSeqIndex < GetCount())) {
					m_Sequence [ iSeqIndex ] = value;
				}
			}
			get {
				// Return Entry
				if ( (0 <= iSeqIndex) && (iSeqIndex < GetCount())) {
					return m_Sequence [ iSeqIndex ];
				}
				return null;
			}

		}
		#endregion

		#region Public Methods 
		public	void	Clear () {
			ClearFrom ( 0 );
		}
		/// <summary>
		/// Disposes and empties every slot from startIndex through 31, then forces a garbage
		/// collection.
		/// </summary>
		public	void	ClearFrom ( int startIndex ) {
			for ( int Inx = startIndex; Inx < 32; Inx++ ) {
				if ( m_Sequence [ Inx ] != null ) {
					m_Sequence [ Inx ].Dispose();
					m_Sequence [ Inx ] = null;
				}
			}
			GC.Collect();
		}

		/// <summary>
		/// Counts non-empty slots across the whole array. Because the array is kept packed, this
		/// equals the index of the first empty slot.
		/// </summary>
		public int		GetCount () {
			int Count = 0;
			for ( int Inx = 0; Inx < 32; Inx++ ) {
				if ( m_Sequence [ Inx ] != null ) Count += 1;
			}
			return Count;
		}
		/// <summary>
		/// Returns null for any index at or beyond the count.
		/// </summary>
		public	SeqItem	GetSequenceItem ( int iSeqIndex ) {
			SeqItem Result = null;
			if ( iSeqIndex < GetCount() ) {
				if ( m_Sequence[iSeqIndex] != null ) {
					Result = m_Sequence[ iSeqIndex ];
				}
			}
			return Result;
		}
		/// <summary>
		/// After emptying the slot, the later items shift down one. For example, deleting slot 1 of
		/// [A, B, C] leaves [A, C].
		/// </summary>
		public	void	DeleteItemAt ( int iSeqIndex ) {
			if ( 	( iSeqIndex < GetCount() ) && 
				( m_Sequence [ iSeqIndex ] != null ) ) {
				m_Sequence [ iSeqIndex ].Dispose ();
				m_Sequence [ iSeqIndex ] = null;
				EliminateGaps();
			}
		}
		/// <summary>
		/// Items whose type is NONE are ignored.
		/// </summary>
		public	void	InsertItemAt ( int iSeqIndex, SeqItem seqItem ) {
			// Insertion is always available if Not a null sequence Item
			if ( seqItem.SeqDataType != EnSeqDataType.NONE) {
				ArrayList ItemStore;
				// If valid index => Make space for the new item
				if (iSeqIndex < GetCount()) {
					// Memorize from insertion point
					ItemStore = new ArrayList();
					// Saves the current item at the insertion point and every item after it, in
					// order, before those slots are cleared.
					for (int Inx=iSeqIndex;Inx < 32; Inx++) {
						if ( (m_Sequence[Inx]!=null) && (m_Sequence[Inx].SeqDataType != EnSeqDataType.NONE) ) {
							ItemStore.Add (m_Sequence[Inx]);
						}
					}
					
					// Clear from iSeqIndex
					ClearFrom (iSeqIndex);
					
					// Add at the inertion point
					m_Sequence[iSeqIndex] = seqItem;
					
					// Process the Rest
					foreach (SeqItem Sq in ItemStore) {
						// The new item is now counted, so the saved items go back one slot later
						// than before. If 32 items were present, the last saved one no longer fits
						// and is left out.
						int	NextIndex = GetCount();
						if (NextIndex<32) {
							m_Sequence[NextIndex] = Sq;
						} else {
							break;
						}
					}
				} else {
					// Invalid Index => Append is enough
					int NextIndex = GetCount();
					if (NextIndex < 32) {
						m_Sequence[NextIndex] = seqItem;
					}
				}
			}
		}
		/// <summary>
		/// Stores a new SeqItem holding copies of the type, Port and KeyCode, not the passed
		/// object. Nothing is added when the type is NONE or all 32 slots are full.
		/// </summary>
		public	void	AddItem ( SeqItem seqItem ) {
			int iIndex = GetCount();
			if ( (seqItem.SeqDataType != EnSeqDataType.NONE) && 
				( iIndex < 32 ) ) {
				if ( m_Sequence [ iIndex ] == null ) {
					m_Sequence [ iIndex ] = new SeqItem ();
				}
				m_Sequence [ iIndex ].SeqDataType = seqItem.SeqDataType;
				m_Sequence [ iIndex ].Port = seqItem.Port;
				m_Sequence [ iIndex ].KeyCode = seqItem.KeyCode;
			}
			EliminateGaps ();
		}
		public	void	AddItem ( EnSeqDataType type, byte port, byte keycode) {
			SeqItem Sq = new SeqItem();
			Sq.SeqDataType = type;
			Sq.Port = port;
			Sq.KeyCode = keycode;
			AddItem ( Sq );
		}
		
		/// <summary>
		/// Also drops items whose type is NONE. For example, [A, empty, B] becomes [A, B].
		/// </summary>
		public void EliminateGaps() {
			
			// Save actual items
			ArrayList ItemStore = new ArrayList();
			for (int Inx=0;Inx < 32; Inx++) {
				if ( (m_Sequence[Inx]!=null) && (m_Sequence[Inx].SeqDataType != EnSeqDataType.NONE) ) {
					ItemStore.Add (m_Sequence[Inx]);
				}
			}
			
			// Clear
			Clear();
			
			// Save Back at the first valid positions
			foreach (SeqItem Sq in ItemStore) {
				int	NextIndex = GetCount();
				if (NextIndex<32) {
					m_Sequence[NextIndex] = Sq;
				} else {
					break;
				}
			}
		}
		#endregion

		#region XML Persistence Support
		public	void	ReadXML	( DlgProgressForm dlgPrgs, XmlNode pNode )	{
			int iCount;
			int iDone		= 0;
			
			XmlNode pElement = pNode.FirstChild;
			// Expects the first child of pNode to be a Sequence element, and reads nothing
			// otherwise.
			if (pElement.Name == "Sequence")
			{	
				pElement = pElement.FirstChild;
			    
				// read for the rest of the branches
				while (pElement != null)
				{
					if (pElement.Name == "Count")
					{
						// how many items?
						iCount	= Convert.ToByte(pElement.InnerText);
						if ( dlgPrgs != null ) {
							dlgPrgs.SetPartialProgress ( "Sequence", iCount );
						}
						iDone	= 0;
					}
					else
					{
						if ( pElement.Name == "SeqItem" ) {
							SeqItem Sq = new SeqItem();
							if ( Sq != null ) {
								Sq.ReadXML(pElement);
								AddItem(Sq);
								iDone ++;
							}
							if ( dlgPrgs != null ) {
								dlgPrgs.IncrementPartial();
							}
						}
					}
					pElement	= pElement.NextSibling;
				}
			}
		}   
		
		public	void	WriteXML ( XmlWriter writer, ref int iDeepIndent ) {
			// The indent depth is raised for the nested items and restored before the element is
			// closed.
			iDeepIndent += 1;
			writer.WriteStartElement("Sequence");	
			
			// number of sequences
			writer.WriteElementString("Count",	Convert.ToString ( GetCount() ) );
			
			// write out the sequences
			for (int Inx = 0; Inx < GetCount(); Inx++) {
				SeqItem Sq = GetSequenceItem ( Inx );
				if ( Sq != null ) {
					Sq.WriteXML ( writer, ref iDeepIndent );
				}
			}
			
			iDeepIndent -= 1;
			writer.WriteEndElement();
		}
		#endregion
	}
}
