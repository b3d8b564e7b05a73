/*
 * Provides static factories that each take a Prototype from ObjectPool<Prototype> and return it
 * untouched. Every factory does the same thing under a different name, and the class declares no
 * fields of its own. As a result, the returned object cannot tell which factory produced it.
 */
using UnityEngine;
 /// <summary>
 /// No copying or initialisation happens here; the result is exactly the instance Rent returns.
 /// </summary>
 public class Prototype : EventBase{public static Prototype CreateDocument()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateFolder()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateFile()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateRecord()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateField()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateTemplate()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateSnapshot()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateVersion()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateRevision()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
/// <summary>
/// Because the public constructor is empty, new Prototype() gives an instance outside the pool with
/// no extra setup from this class.
/// </summary>
public Prototype()
{}
public static Prototype CreateBookmark()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateTag()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateLabel()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateFilter()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateSort()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateQuery()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateIndex()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
/// <summary>
/// CreateCursor, CreateStream and CreateBuffer hold no position or data, so any such state has to
/// be kept by the caller.
/// </summary>
public static Prototype CreateCursor()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateStream()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateBuffer()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateChunk()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateBlock()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateSector()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateCluster()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateShard()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
public static Prototype CreateReplica()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
/// <summary>
/// CreateMirror, like every factory above it, adds no state to the rented object.
/// </summary>
public static Prototype CreateMirror()
{Prototype instance=ObjectPool <Prototype>.Rent();return instance;}
}
