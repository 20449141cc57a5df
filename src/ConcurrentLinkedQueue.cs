/*
 * A lock-free FIFO queue that always keeps a dummy head node whose Next holds the first real item.
 * Enqueue links a new node after the tail with CompareExchange and then moves _tail forward.
 * TryDequeue moves _head to its successor; that successor's item is returned, and the node becomes
 * the new dummy. A thread that finds _tail behind moves it forward before retrying.
 */
using System.Threading;

public class ConcurrentLinkedQueue<T>
{
	public ConcurrentLinkedQueue()
	{
		this._head = new Node<T>(default(T), null);
		this._tail = this._head;
	}

	public bool IsEmpty
	{
		get { return this._head.Next == null; }
	}

	public void Enqueue(T item)
	{
		Node<T> newNode = new Node<T>(item, null);
		
		while (true)
		{
			var curTail = _tail;
			var residue = curTail.Next;
			
			if (curTail == _tail)
			{
				if (residue == null)
				{
					if (Interlocked.CompareExchange(ref curTail.Next, newNode, residue) == residue)
					{
						Interlocked.CompareExchange(ref _tail, newNode, curTail);
						break;
					}
				}
				else
				{
					Interlocked.CompareExchange(ref _tail, residue, curTail);
				}
			}
		}
	}
	
	public bool TryDequeue(out T result)
	{
		bool success;
		while (true)
		{
			var curHead = _head;
			var curTail = _tail;
			var residue = curHead.Next;
			
			// Reading _head again drops a snapshot made stale by another thread's dequeue.
			if (curHead == _head)
			{
				if (residue == null)
				{
					result = default(T);
					return false;
				}
				
				// Head equals tail while a next node exists, so the tail is lagging; move it
				// forward before dequeuing.
				if (curHead == curTail)
				{
					Interlocked.CompareExchange(ref _tail, residue, curTail);
				}
				else
				{
					result = residue.Item;
					if (Interlocked.CompareExchange(ref _head, residue, curHead) == curHead)
					{
						success = true;
						break;
					}
				}
			}
		}
		return success;
	}
	
	private Node<T> _head;
	private Node<T> _tail;

	private class Node<K>
	{
		internal K Item;
		internal Node<K> Next;
		
		public Node(K item, Node<K> next)
		{
			this.Item = item;
			this.Next = next;
		}
	}
}
