namespace Dorbetor.BranetoDef
{
    /// <summary>
    /// Transport counters copied from native code. The uint counters wrap at 4294967295 back to 0,
    /// so compute rates from differences, not from raw values.
    /// </summary>
    public struct tagEsctpNetStat
    {	
        /// <summary>
        /// Allocation failures on send and receive point to buffer pool exhaustion.
        /// </summary>
        public uint SendAllocFailed;	  // number of send buffer allocation failed     
        public uint RecvAllocFailed;	  // number of receive buffer allocation failed    
        public uint ReliableSent;     // number of reliable packet sent  
        public uint ReliableReceived; // number if reliable packet received  
        public uint UnreliableSent;   // number of unreliable packet sent    
        public uint UnreliableReceived; // number if unreliable packet received    
        /// <summary>
        /// SackReceived and SackSend count selective acknowledgements.
        /// </summary>
        public uint SackReceived;	
        public uint SackSend;		
        public uint FragmReceived;	  // number of queued fragment packet is received    
        public uint PeerRwndOver;	  // peer receive window over bufferred packet

        /// <summary>
        /// Active aborts are started locally and passive ones by the peer.
        /// </summary>
        public uint ActiveAborts;     // number of abort cases     
        public uint PassiveAborts;    // number of abort cases    
        /// <summary>
        /// Retransmissions triggered by duplicate reports (FastRetranses) are counted apart from
        /// those triggered by timer expiry (TimerRetranses).
        /// </summary>
        public uint FastRetranses;    
        public uint TimerRetranses;	
        /// <summary>
        /// Each *Timeover counter records a handshake or shutdown step that ran out of time.
        /// </summary>
        public uint InitTimeover;	
        public uint CookEchoTimeover;												
        public uint ShutdownTimeover;	
        public uint RetransTimeover;	
        public uint ShutAckTimeover;
        /// <summary>
        /// MaxGaps and GapOverflow track gaps in the received sequence numbers.
        /// </summary>
        public uint MaxGaps;		
        public uint GapOverflow;	
        /// <summary>
        /// Duplicate sequence numbers received.
        /// </summary>
        public uint DupTsn;		
        /// <summary>
        /// Packets given up on, in each direction.
        /// </summary>
        public uint AbandonedSend;	
        public uint AbandonedRecv;	
        public uint IllegalPktRecv;	
        public uint IllegalPktSend;	
        public uint RelOedererErr;    // number of ordererd packets received out of sequence    
        public uint UnrelOedererErr;  // number of unordererd packets received out of sequence    
        
        /// <summary>
        /// RTTMax, RTTMin and the RTO fields are signed ints, unlike the counters above.
        /// </summary>
        public int RTTMax;	// muximum RTT value
        public int RTTMin;	// minimum RTT vavlue 

        /// <summary>
        /// Counts association establishments, including re-establishments.
        /// </summary>
        public uint AssocEstablishedCnt; // times of assosiation established
        public int LastError;		// number of last occured error
        
        public int RTO;		// RTO value
        public int RTOMax;	// RTOMax value               
        public int RTOMin;	// RTOMin value
        
        /// <summary>
        /// Queue depth gauges at the time of the snapshot. Unlike the counters, they are not
        /// cumulative.
        /// </summary>
        public int TxQnum;		// nuber of packets in Tx queue
        public int TxQsize;		// size of (head)packet in Tx queue         
        public int BndlQnum;	// nuber of packets in bundle queue
        public int BndlQsize;	// size of (head)packet in bundle queue
        public int ReTxQnum;	// nuber of packets in retransmit queue
        public int ReTxQsize;	// size of (head)packet in retransmit queue
        public int RaQnum;	// nuber of packets in Tx reassembly queue
        public int RaQsize;	// size of packet in Tx reassembly queue
    }
}
