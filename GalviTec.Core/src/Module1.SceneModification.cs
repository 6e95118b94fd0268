/*
 * Low-level helpers for building, moving and tearing down scene-modification data through raw
 * pointers, with all pointer fields read and written as 4-byte ints at fixed offsets. Wrapper
 * methods read the core pointer and flag or alpha values out of their pointer arguments and pass
 * them to in-place command constructors, so the caller supplies the storage for each command.
 * Container helpers treat a three-field block (first, last, end) as a growable array, and derive
 * sizes by dividing byte spans by the element size. Move helpers copy fields into the target and
 * zero the source, so only one owner ever releases the storage. Managed code at the middle of the
 * file builds the error text for a fragment added under a node type that cannot accept it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.XPath;
using std;

internal partial class Module1
{
    /// <summary>
    /// Reads the alpha and include-children values out of their pointers and builds the command in
    /// the caller's storage; akfn's return value is not used.
    /// </summary>
    internal static unsafe void ConstructInPlaceSetNodeCustomAlpha(viz.SetNodeCustomAlphaCommand* command, viz.Core** core, std.ahp* nodeId, bool* includeChildren, float* alpha)
    {
        float alphaValue = *alpha;
        akfn(command, *core, nodeId, *includeChildren, alphaValue);
    }

    /// <summary>
    /// Same forwarding as the pointer-returning ConstructSetNodeCustomColorAlpha, but the result of
    /// akfm is discarded.
    /// </summary>
    internal static unsafe void ConstructInPlaceSetNodeCustomColorAlpha(viz.SetNodeCustomColorAlphaCommand* command, viz.Core** core, std.ahp* nodeId, bool* includeChildren, viz.rc* color)
    {
        akfm(command, *core, nodeId, *includeChildren, color);
    }

    /// <summary>
    /// Identical in behaviour to ConstructInPlaceSetNodeCustomColorAlpha.
    /// </summary>
    internal static unsafe void ConstructInPlaceSetNodeCustomColorAlpha2(viz.SetNodeCustomColorAlphaCommand* command, viz.Core** core, std.ahp* nodeId, bool* includeChildren, viz.rc* color)
    {
        akfm(command, *core, nodeId, *includeChildren, color);
    }

    /// <summary>
    /// Passes the transform by pointer and the include-children flag by value to akfl.
    /// </summary>
    internal static unsafe void ConstructInPlaceTransformNode(viz.TransformNodeCommand* command, viz.Core** core, std.cji* nodeId, viz.acg* transform, bool* includeChildren)
    {
        akfl(command, *core, nodeId, transform, *includeChildren);
    }

    /// <summary>
    /// Only the core pointer is dereferenced here; the node id goes through as a pointer.
    /// </summary>
    internal static unsafe void ConstructInPlaceTransformNodeInteractively(viz.TransformNodeInteractivelyCommand* command, viz.Core** core, std.cji* nodeId)
    {
        akfk(command, *core, nodeId);
    }

    /// <summary>
    /// Identical in behaviour to ConstructInPlaceTransformNode.
    /// </summary>
    internal static unsafe void ConstructInPlaceTransformNode2(viz.TransformNodeCommand* command, viz.Core** core, std.cji* nodeId, viz.acg* transform, bool* includeChildren)
    {
        akfl(command, *core, nodeId, transform, *includeChildren);
    }

    /// <summary>
    /// Returns its argument unchanged; the value is neither copied nor moved.
    /// </summary>
    internal static unsafe std.dbp* Forward(std.dbp* argument)
    {
        return argument;
    }

    /// <summary>
    /// Copies both 4-byte fields into the target and then zeroes the source, so any later cleanup
    /// of the source finds nothing to release.
    /// </summary>
    internal static unsafe void MoveConstruct(std.dcg* target, std.dcg* source)
    {
        *(int*)target = *(int*)source;
        *(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
        *(int*)source = 0;
        *(int*)((byte*)source + 4) = 0;
    }

    /// <summary>
    /// The visible flag and core pointer are read before the call so akfq gets them by value; the
    /// pointer akfq returns is passed back to the caller.
    /// </summary>
    internal static unsafe viz.SetNodeVisibilityCommand* ConstructSetNodeVisibility(viz.SetNodeVisibilityCommand* location, viz.Core** core, std.cji* nodeId, bool* visible)
    {
        bool visibleValue = *visible;
        viz.Core* coreValue = *core;
        return akfq(location, coreValue, nodeId, visibleValue);
    }

    /// <summary>
    /// Reads the core pointer and builds the delete command at the given location.
    /// </summary>
    internal static unsafe viz.DeleteNodeCommand* ConstructDeleteNode(viz.DeleteNodeCommand* location, viz.Core** core, std.cji* nodeId)
    {
        viz.Core* coreValue = *core;
        return akmn(location, coreValue, nodeId);
    }

    /// <summary>
    /// Reads both values before forwarding so akfo receives plain values rather than pointers.
    /// </summary>
    internal static unsafe viz.SetNodeCustomColorCommand* ConstructSetNodeCustomColor(viz.SetNodeCustomColorCommand* location, viz.Core** core, std.ahp* nodeId, bool* includeChildren, viz.aar* color)
    {
        bool includeChildrenValue = *includeChildren;
        viz.Core* coreValue = *core;
        return akfo(location, coreValue, nodeId, includeChildrenValue, color);
    }

    /// <summary>
    /// Identical in behaviour to ConstructSetNodeCustomColor.
    /// </summary>
    internal static unsafe viz.SetNodeCustomColorCommand* ConstructSetNodeCustomColor2(viz.SetNodeCustomColorCommand* location, viz.Core** core, std.ahp* nodeId, bool* includeChildren, viz.aar* color)
    {
        bool includeChildrenValue = *includeChildren;
        viz.Core* coreValue = *core;
        return akfo(location, coreValue, nodeId, includeChildrenValue, color);
    }

    /// <summary>
    /// Forwarding counterpart of ConstructInPlaceSetNodeCustomAlpha that returns akfn's result.
    /// </summary>
    internal static unsafe viz.SetNodeCustomAlphaCommand* ConstructSetNodeCustomAlpha(viz.SetNodeCustomAlphaCommand* location, viz.Core** core, std.ahp* nodeId, bool* includeChildren, float* alpha)
    {
        float alphaValue = *alpha;
        bool includeChildrenValue = *includeChildren;
        viz.Core* coreValue = *core;
        return akfn(location, coreValue, nodeId, includeChildrenValue, alphaValue);
    }

    /// <summary>
    /// Forwarding counterpart of ConstructInPlaceSetNodeCustomColorAlpha that returns akfm's
    /// result.
    /// </summary>
    internal static unsafe viz.SetNodeCustomColorAlphaCommand* ConstructSetNodeCustomColorAlpha(viz.SetNodeCustomColorAlphaCommand* location, viz.Core** core, std.ahp* nodeId, bool* includeChildren, viz.rc* color)
    {
        bool includeChildrenValue = *includeChildren;
        viz.Core* coreValue = *core;
        return akfm(location, coreValue, nodeId, includeChildrenValue, color);
    }

    /// <summary>
    /// Identical in behaviour to ConstructSetNodeCustomColorAlpha.
    /// </summary>
    internal static unsafe viz.SetNodeCustomColorAlphaCommand* ConstructSetNodeCustomColorAlpha2(viz.SetNodeCustomColorAlphaCommand* location, viz.Core** core, std.ahp* nodeId, bool* includeChildren, viz.rc* color)
    {
        bool includeChildrenValue = *includeChildren;
        viz.Core* coreValue = *core;
        return akfm(location, coreValue, nodeId, includeChildrenValue, color);
    }

    /// <summary>
    /// The transform stays a pointer; only the flag and the core pointer are read out.
    /// </summary>
    internal static unsafe viz.TransformNodeCommand* ConstructTransformNode(viz.TransformNodeCommand* location, viz.Core** core, std.cji* nodeId, viz.acg* transform, bool* includeChildren)
    {
        bool includeChildrenValue = *includeChildren;
        viz.Core* coreValue = *core;
        return akfl(location, coreValue, nodeId, transform, includeChildrenValue);
    }

    /// <summary>
    /// Returns the command pointer produced by akfk.
    /// </summary>
    internal static unsafe viz.TransformNodeInteractivelyCommand* ConstructTransformNodeInteractively(viz.TransformNodeInteractivelyCommand* location, viz.Core** core, std.cji* nodeId)
    {
        viz.Core* coreValue = *core;
        return akfk(location, coreValue, nodeId);
    }

    /// <summary>
    /// Identical in behaviour to ConstructTransformNode.
    /// </summary>
    internal static unsafe viz.TransformNodeCommand* ConstructTransformNode2(viz.TransformNodeCommand* location, viz.Core** core, std.cji* nodeId, viz.acg* transform, bool* includeChildren)
    {
        bool includeChildrenValue = *includeChildren;
        viz.Core* coreValue = *core;
        return akfl(location, coreValue, nodeId, transform, includeChildrenValue);
    }

    /// <summary>
    /// The size and tag are ignored; the caller's storage address is handed back as the place to
    /// construct into.
    /// </summary>
    internal static unsafe void* PlacementNew(uint size, void* where, dc.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// The first field is the task's handle; a zero handle means there is nothing to release, so
    /// akmo is called only for a non-zero handle.
    /// </summary>
    internal static unsafe void DestroyQueryTask(viz.QueryTask* task)
    {
        bool hasHandle = *(int*)task != 0;
        if (hasHandle)
        {
            akmo((std.ahn*)task);
        }
    }

    /// <summary>
    /// The result lives 8 bytes past the address held in the task's first field, so this is only
    /// meaningful while that handle is non-zero.
    /// </summary>
    internal static unsafe viz.QueryResult* GetQueryResult(viz.QueryTask* task)
    {
        return (viz.QueryResult*)(*(int*)task + 8);
    }

    /// <summary>
    /// Reads the entity pointer stored at byte offset 112 of the command.
    /// </summary>
    internal static unsafe viz.Entity* GetCreatedEntity(viz.CreateEntityCommand* command)
    {
        return (viz.Entity*)(*(int*)((byte*)command + 112));
    }

    /// <summary>
    /// The item array's first and last pointers sit at offsets 80 and 84; their byte difference
    /// divided by the 88-byte item size gives the count, so 264 bytes apart means 3 items.
    /// </summary>
    internal static unsafe uint GetMeshItemCount(viz.MeshComponent* mesh)
    {
        return (uint)((*(int*)((byte*)mesh + 80 + 4) - *(int*)((byte*)mesh + 80)) / 88);
    }

    /// <summary>
    /// Reads the core pointer stored at byte offset 160 of the scene.
    /// </summary>
    internal static unsafe viz.Core* GetCore(viz.Scene* scene)
    {
        return (viz.Core*)(*(int*)((byte*)scene + 160));
    }

    /// <summary>
    /// Builds a character view of the name stored at offset 224, writing the data pointer and the
    /// length into the view's two fields.
    /// </summary>
    internal static unsafe std.mw* GetSceneName(viz.Scene* scene, std.mw* view)
    {
        byte* name = (byte*)scene + 224;
        char* data = (char*)name;
        // The value at offset 20 decides where the characters are: above 7 the first field holds a
        // pointer to them, otherwise they sit in place at offset 224. A value of 15 takes the
        // pointer path; a value of 7 does not.
        if ((uint)(*(int*)(name + 20)) > 7u)
        {
            data = (char*)(*(int*)name);
        }
        *(int*)view = (int)data;
        *(int*)((byte*)view + 4) = *(int*)(name + 16);
        // The length comes from offset 16 and counts 2-byte chars, not bytes.
        return view;
    }

    /// <summary>
    /// Returns the view untouched; the function argument is not stored.
    /// </summary>
    internal static unsafe std.ranges.cjm* ConstructTransformView(std.ranges.cjm* view, viz.ko.__l2.ciq* function)
    {
        return view;
    }

    /// <summary>
    /// Returns the entity pointer held in the first field of the element.
    /// </summary>
    internal static unsafe viz.Entity* SelectEntity(viz.ko.__l2.ciq* selector, std.cjz* entity)
    {
        return (viz.Entity*)(*(int*)entity);
    }

    /// <summary>
    /// Zeroes all four fields, including the fragment pointer at offset 12, so destroying a freshly
    /// built modification frees nothing.
    /// </summary>
    internal static unsafe viz.NodeModification* ConstructNodeModification(viz.NodeModification* modification)
    {
        *(int*)modification = 0;
        *(int*)((byte*)modification + 4) = 0;
        *(int*)((byte*)modification + 8) = 0;
        *(int*)((byte*)modification + 12) = 0;
        return modification;
    }

    /// <summary>
    /// Releases only the fragment owned at offset 12; the other three fields need no cleanup.
    /// </summary>
    internal static unsafe void DestroyNodeModification(viz.NodeModification* modification)
    {
        std.bcd* fragmentPointer = (std.bcd*)((byte*)modification + 12);
        if (*(int*)fragmentPointer != 0)
        {
            viz.NodeFragment* fragment = (viz.NodeFragment*)(*(int*)fragmentPointer);
            if (fragment != null)
            {
                // The fragment is passed to ajzv before its 136 bytes are freed, so this order
                // must be kept.
                ajzv(fragment);
                delete((void*)fragment, 136u);
            }
        }
    }

    /// <summary>
    /// Move constructor: the first three fields are copied, while ownership of the fragment passes
    /// to the target.
    /// </summary>
    internal static unsafe viz.NodeModification* ConstructNodeModification(viz.NodeModification* target, viz.NodeModification* source)
    {
        *(int*)target = *(int*)source;
        *(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
        *(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
        byte* targetFragment = (byte*)target + 12;
        // The source's fragment field is cleared before the target gets it, so the fragment is
        // freed once, by whichever side is destroyed while still holding it.
        int fragment = *(int*)((byte*)source + 12);
        *(int*)((byte*)source + 12) = 0;
        *(int*)targetFragment = fragment;
        return target;
    }

    /// <summary>
    /// Copies the single pointer field from the source into the iterator.
    /// </summary>
    internal static unsafe std.frh* CopyIterator(std.fst* source, std.frh* iterator)
    {
        *(int*)iterator = *(int*)source;
        return iterator;
    }

    /// <summary>
    /// A begin iterator is just the view's data pointer.
    /// </summary>
    internal static unsafe std.frh* GetViewBegin(std.mw* view, std.frh* iterator)
    {
        *(int*)iterator = *(int*)view;
        return iterator;
    }

    /// <summary>
    /// Wraps a raw char pointer as an iterator.
    /// </summary>
    internal static unsafe std.frh* ConstructIterator(std.frh* iterator, char* pointer)
    {
        *(int*)iterator = (int)pointer;
        return iterator;
    }

    internal static unsafe char* GetIteratorPointer(std.frh* iterator)
    {
        // Unwraps the char pointer held by the iterator.
        return (char*)(*(int*)iterator);
    }

    /// <summary>
    /// Advances by offset chars, which is offset*2 bytes; an offset of 3 moves the pointer 6 bytes
    /// forward. A negative offset moves it back.
    /// </summary>
    internal static unsafe std.frh* AdvanceIterator(std.frh* iterator, int offset)
    {
        *(int*)iterator = *(int*)iterator + (offset << 1);
        return iterator;
    }

    /// <summary>
    /// The end is data plus length*2 bytes; data at 1000 with length 5 gives 1010.
    /// </summary>
    internal static unsafe std.frh* GetViewEnd(std.mw* view, std.frh* iterator)
    {
        *(int*)iterator = *(int*)((byte*)view + 4) * 2 + *(int*)view;
        return iterator;
    }

    /// <summary>
    /// Performs no check; both iterators are ignored.
    /// </summary>
    internal static unsafe void VerifyRange(std.frh* first, std.frh* last)
    {
    }

    /// <summary>
    /// Returns the view's data pointer as stored in its first field.
    /// </summary>
    internal static unsafe char* GetViewData(std.mw* view)
    {
        return (char*)(*(int*)view);
    }

    /// <summary>
    /// Moves the start forward count chars and shrinks the length by the same count; nothing
    /// compares count with the length, so callers must keep count no larger than it. A view of
    /// length 10 after removing 3 has length 7.
    /// </summary>
    internal static unsafe void RemovePrefix(std.mw* view, uint count)
    {
        *(int*)view = *(int*)view + ((int)count << 1);
        *(int*)((byte*)view + 4) = *(int*)((byte*)view + 4) - (int)count;
    }

    /// <summary>
    /// Stores only the pointer to the specs.
    /// </summary>
    internal static unsafe std.fsz* ConstructSpecsChecker(std.fsz* checker, std.fsq* specs)
    {
        *(int*)checker = (int)specs;
        return checker;
    }

    /// <summary>
    /// Same end computation as GetViewEnd, returned as a raw pointer.
    /// </summary>
    internal static unsafe char* GetViewDataEnd(std.mw* view)
    {
        return (char*)(*(int*)((byte*)view + 4) * 2 + *(int*)view);
    }

    /// <summary>
    /// The first member sits at offset 0, so the pair's own address is returned.
    /// </summary>
    internal static unsafe uint* GetCompressedFirst(std.ftb* pair)
    {
        return (uint*)pair;
    }

    /// <summary>
    /// Passes the same storage pointer as both arguments of abgc.
    /// </summary>
    internal static unsafe void ReleaseStorage(std.ftc* storage)
    {
        abgc((std.fuv*)storage, (std.fvb*)storage);
    }

    /// <summary>
    /// Maps a parent node type to the interface a child fragment must implement; any other type
    /// returns null, which the message builder reads as "cannot have children".
    /// </summary>
    internal static Type GetRequiredComponentInterface(GalviTec.NodeType targetNodeType)
    {
        switch (targetNodeType)
        {
            case GalviTec.NodeType.Assembly:
                return typeof(GalviTec.INodeAssemblyComponent);
            case GalviTec.NodeType.Part:
                return typeof(GalviTec.INodePartComponent);
            case GalviTec.NodeType.BodySet:
                return typeof(GalviTec.INodeBodySetComponent);
        }
        return null;
    }

    /// <summary>
    /// Builds the error text for an Add entry at the given entity and node modification indices
    /// whose fragment does not suit the target node.
    /// </summary>
    internal static string BuildInvalidFragmentMessage(uint entityModificationIndex, uint nodeModificationIndex, GalviTec.Node targetNode, GalviTec.NodeFragment fragment)
    {
        Type requiredInterface = GetRequiredComponentInterface(targetNode.NodeType);
        string reason;
        // A null interface means the target node type takes no children at all, so that reason
        // replaces the missing-interface reason.
        if (requiredInterface == null)
        {
            reason = string.Format("A {0} node cannot have child nodes.", targetNode.NodeType);
        }
        else
        {
            reason = string.Format("A NodeFragment added under a {0} node must implement {1}.", targetNode.NodeType, requiredInterface.Name);
        }
        // For a Part target with a mismatched fragment the text names the Part node and its entity
        // ID and index, then ends with the reason requiring INodePartComponent; the indices are
        // cast to int before formatting.
        return string.Format(
            "entityModifications[{0}].nodeModifications[{1}] (Add) provides {2} for {3} node '{4}' (entity ID {5}, node index {6}). {7}",
            (int)entityModificationIndex,
            (int)nodeModificationIndex,
            fragment.GetType().Name,
            targetNode.NodeType,
            targetNode.Name,
            targetNode.EntityID,
            targetNode.Index,
            reason);
    }

    /// <summary>
    /// Zeroes the three fields of the contained entity-modification array, leaving it empty.
    /// </summary>
    internal static unsafe viz.SceneModification* ConstructSceneModification(viz.SceneModification* modification)
    {
        *(int*)modification = 0;
        *(int*)((byte*)modification + 4) = 0;
        *(int*)((byte*)modification + 8) = 0;
        return modification;
    }

    /// <summary>
    /// Clears the leading field and the node-modification array at offset 4, giving the 16-byte
    /// layout that ElementAt uses as its stride.
    /// </summary>
    internal static unsafe viz.EntityModification* ConstructEntityModification(viz.EntityModification* modification)
    {
        *(int*)modification = 0;
        std.fuq* nodeModifications = (std.fuq*)((byte*)modification + 4);
        *(int*)nodeModifications = 0;
        *(int*)((byte*)nodeModifications + 4) = 0;
        *(int*)((byte*)nodeModifications + 8) = 0;
        return modification;
    }

    /// <summary>
    /// Sets the leading field to 2, clears the flag at offset 36 that marks the optional part as
    /// present, and empties the rejection array at offset 40.
    /// </summary>
    internal static unsafe viz.SceneModificationResult* ConstructSceneModificationResult(viz.SceneModificationResult* result)
    {
        *(int*)result = 2;
        *(sbyte*)((byte*)result + 4 + 32) = 0;
        std.ful* rejections = (std.ful*)((byte*)result + 40);
        *(int*)rejections = 0;
        *(int*)((byte*)rejections + 4) = 0;
        *(int*)((byte*)rejections + 8) = 0;
        return result;
    }

    /// <summary>
    /// Releases the entity-modification array held at the start of the modification.
    /// </summary>
    internal static unsafe void DestroySceneModification(viz.SceneModification* modification)
    {
        abja((std.fup*)modification);
    }

    /// <summary>
    /// Only the node-modification array at offset 4 is released.
    /// </summary>
    internal static unsafe void DestroyEntityModification(viz.EntityModification* modification)
    {
        abjc((std.fuq*)((byte*)modification + 4));
    }

    /// <summary>
    /// Only the rejection array at offset 40 is released; the optional part is not touched here.
    /// </summary>
    internal static unsafe void DestroySceneModificationResult(viz.SceneModificationResult* result)
    {
        abix((std.ful*)((byte*)result + 40));
    }

    /// <summary>
    /// Move constructor: the source's array is stolen by ConstructVector, leaving the source empty.
    /// </summary>
    internal static unsafe viz.SceneModification* ConstructSceneModification(viz.SceneModification* target, viz.SceneModification* source)
    {
        ConstructVector((std.fup*)target, (std.fup*)source);
        return target;
    }

    /// <summary>
    /// Forwards to abip with the same pointer.
    /// </summary>
    internal static unsafe void DestroyVector(std.ftj* vector)
    {
        abip((std.fug*)vector);
    }

    /// <summary>
    /// Move assignment of an owned fragment pointer: the source is read and nulled first, then the
    /// target's old fragment is freed after the new one is installed.
    /// </summary>
    internal static unsafe std.bcd* MoveAssign(std.bcd* target, std.bcd* source)
    {
        viz.NodeFragment* incoming = (viz.NodeFragment*)(*(int*)source);
        *(int*)source = 0;
        viz.NodeFragment* previous = (viz.NodeFragment*)(*(int*)target);
        *(int*)target = (int)incoming;
        // With target and source the same, the source clear also clears the target, so previous
        // reads as null and the pointer is put back without being freed.
        if (previous != null)
        {
            ajzv(previous);
            delete((void*)previous, 136u);
        }
        return target;
    }

    /// <summary>
    /// Always starts the pointer as null; the second argument is ignored.
    /// </summary>
    internal static unsafe std.bcd* ConstructFromNull(std.bcd* pointer, void* nullValue)
    {
        *(int*)pointer = 0;
        return pointer;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe viz.ko.__l2.ciq* Forward(viz.ko.__l2.ciq* argument)
    {
        return argument;
    }

    /// <summary>
    /// Returns the view untouched; the function argument is not stored.
    /// </summary>
    internal static unsafe std.ranges.cjm* ConstructTransformViewFromFunction(std.ranges.cjm* view, viz.ko.__l2.ciq* function)
    {
        return view;
    }

    /// <summary>
    /// Returns its argument unchanged; nothing is moved out of it.
    /// </summary>
    internal static unsafe viz.ko.__l2.ciq* Move(viz.ko.__l2.ciq* argument)
    {
        return argument;
    }

    /// <summary>
    /// Same as SelectEntity: returns the entity pointer held in the element.
    /// </summary>
    internal static unsafe viz.Entity* InvokeEntitySelector(viz.ko.__l2.ciq* selector, std.cjz* argument)
    {
        return (viz.Entity*)(*(int*)argument);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.ranges.cjm* Forward(std.ranges.cjm* argument)
    {
        return argument;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.ranges.cjm* Move(std.ranges.cjm* argument)
    {
        return argument;
    }

    /// <summary>
    /// The element sits at offset 0, so the tuple's own address is returned.
    /// </summary>
    internal static unsafe viz.ko.__l2.ciq* GetTupleElement(std.ckf* tuple)
    {
        return (viz.ko.__l2.ciq*)tuple;
    }

    /// <summary>
    /// Reads the command pointer held in the holder's first field.
    /// </summary>
    internal static unsafe viz.CreateEntityCommand* GetCreateEntityCommand(std.ftl* holder)
    {
        return (viz.CreateEntityCommand*)(*(int*)holder);
    }

    /// <summary>
    /// The single value is stored by abhi; ConstructFormatArgs for this store records a count of 1.
    /// </summary>
    internal static unsafe std.ftm* ConstructArgumentStore(std.ftm* store, uint* value)
    {
        abhi(store, value);
        return store;
    }

    /// <summary>
    /// Identical in behaviour to the ConstructArgumentStore above.
    /// </summary>
    internal static unsafe std.ftm* ConstructArgumentStore2(std.ftm* store, uint* value)
    {
        abhi(store, value);
        return store;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.cre* Forward(std.cre* argument)
    {
        return argument;
    }

    /// <summary>
    /// The second member starts 4 bytes in, after the first.
    /// </summary>
    internal static unsafe std.fto* GetCompressedSecond(std.ftb* pair)
    {
        return (std.fto*)((byte*)pair + 4);
    }

    /// <summary>
    /// Stores two values; the matching ConstructFormatArgs records a count of 2.
    /// </summary>
    internal static unsafe std.ftp* ConstructArgumentStore(std.ftp* store, uint* first, uint* second)
    {
        abhh(store, first, second);
        return store;
    }

    /// <summary>
    /// Identical in behaviour to the two-value ConstructArgumentStore.
    /// </summary>
    internal static unsafe std.ftp* ConstructArgumentStore2(std.ftp* store, uint* first, uint* second)
    {
        abhh(store, first, second);
        return store;
    }

    /// <summary>
    /// Stores one value through abhg; its format count is 1.
    /// </summary>
    internal static unsafe std.ftq* ConstructArgumentStore(std.ftq* store, uint* value)
    {
        abhg(store, value);
        return store;
    }

    /// <summary>
    /// Identical in behaviour to the ConstructArgumentStore above.
    /// </summary>
    internal static unsafe std.ftq* ConstructArgumentStore2(std.ftq* store, uint* value)
    {
        abhg(store, value);
        return store;
    }

    /// <summary>
    /// Stores one text argument; its format count is 1.
    /// </summary>
    internal static unsafe std.ftr* ConstructArgumentStore(std.ftr* store, std.abl* text)
    {
        abhf(store, text);
        return store;
    }

    /// <summary>
    /// Identical in behaviour to the text-only ConstructArgumentStore.
    /// </summary>
    internal static unsafe std.ftr* ConstructArgumentStore2(std.ftr* store, std.abl* text)
    {
        abhf(store, text);
        return store;
    }

    /// <summary>
    /// Text plus one value, two arguments in all.
    /// </summary>
    internal static unsafe std.fts* ConstructArgumentStore(std.fts* store, std.abl* text, uint* value)
    {
        abhe(store, text, value);
        return store;
    }

    /// <summary>
    /// Identical in behaviour to the ConstructArgumentStore above.
    /// </summary>
    internal static unsafe std.fts* ConstructArgumentStore2(std.fts* store, std.abl* text, uint* value)
    {
        abhe(store, text, value);
        return store;
    }

    /// <summary>
    /// Text plus two values, three arguments in all.
    /// </summary>
    internal static unsafe std.ftt* ConstructArgumentStore(std.ftt* store, std.abl* text, uint* first, uint* second)
    {
        abhd(store, text, first, second);
        return store;
    }

    /// <summary>
    /// Identical in behaviour to the ConstructArgumentStore above.
    /// </summary>
    internal static unsafe std.ftt* ConstructArgumentStore2(std.ftt* store, std.abl* text, uint* first, uint* second)
    {
        abhd(store, text, first, second);
        return store;
    }

    /// <summary>
    /// Text, a view and two values: four arguments, matching a format count of 4.
    /// </summary>
    internal static unsafe std.ftu* ConstructArgumentStore(std.ftu* store, std.abl* text, std.mw* view, uint* first, uint* second)
    {
        abhc(store, text, view, first, second);
        return store;
    }

    /// <summary>
    /// Identical in behaviour to the ConstructArgumentStore above.
    /// </summary>
    internal static unsafe std.ftu* ConstructArgumentStore2(std.ftu* store, std.abl* text, std.mw* view, uint* first, uint* second)
    {
        abhc(store, text, view, first, second);
        return store;
    }

    /// <summary>
    /// Seven arguments: text, a view, three values, a second view and one more value, matching a
    /// format count of 7.
    /// </summary>
    internal static unsafe std.ftv* ConstructArgumentStore(std.ftv* store, std.abl* text, std.mw* firstView, uint* first, uint* second, uint* third, std.mw* secondView, uint* fourth)
    {
        abhb(store, text, firstView, first, second, third, secondView, fourth);
        return store;
    }

    /// <summary>
    /// Identical in behaviour to the seven-argument ConstructArgumentStore.
    /// </summary>
    internal static unsafe std.ftv* ConstructArgumentStore2(std.ftv* store, std.abl* text, std.mw* firstView, uint* first, uint* second, uint* third, std.mw* secondView, uint* fourth)
    {
        abhb(store, text, firstView, first, second, third, secondView, fourth);
        return store;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe viz.EntityModification* Forward(viz.EntityModification* argument)
    {
        return argument;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe viz.SceneModification* Forward(viz.SceneModification* argument)
    {
        return argument;
    }

    /// <summary>
    /// The hit is stored at offset 0 of the storage.
    /// </summary>
    internal static unsafe viz.RaycastHit* GetRaycastHit(std.ftw* storage)
    {
        return (viz.RaycastHit*)storage;
    }

    /// <summary>
    /// Tree iterators are equal when they refer to the same node address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.fsm* left, std.fsm* right)
    {
        return *(int*)left == *(int*)right;
    }

    /// <summary>
    /// The stored value begins 8 bytes into the node the iterator refers to.
    /// </summary>
    internal static unsafe uint* GetValue(std.fsm* iterator)
    {
        return (uint*)(*(int*)iterator + 8);
    }

    /// <summary>
    /// Lookup is done by abgb, which fills the result; the result pointer is returned so calls can
    /// be chained.
    /// </summary>
    internal static unsafe std.ftz* Find(std.fty* tree, std.ftz* result, uint* key)
    {
        abgb(tree, result, key);
        return result;
    }

    /// <summary>
    /// The end iterator is the node pointer kept at offset 4 of the tree.
    /// </summary>
    internal static unsafe std.fsm* End(std.fty* tree, std.fsm* iterator)
    {
        *(int*)iterator = *(int*)((byte*)tree + 4);
        return iterator;
    }

    /// <summary>
    /// Initialisation is done by abhv.
    /// </summary>
    internal static unsafe std.fua* ConstructNodeHolder(std.fua* holder)
    {
        abhv((std.fub*)holder);
        return holder;
    }

    /// <summary>
    /// The node's storage starts 16 bytes past the node address held by the holder.
    /// </summary>
    internal static unsafe std.ftb* GetNodeStorage(std.fua* holder)
    {
        return (std.ftb*)(*(int*)holder + 16);
    }

    /// <summary>
    /// Same as the other ReleaseStorage: the pointer is passed as both arguments of abgc.
    /// </summary>
    internal static unsafe void ReleaseStorage(std.fuc* storage)
    {
        abgc((std.fuv*)storage, (std.fvb*)storage);
    }

    /// <summary>
    /// Releases through abin.
    /// </summary>
    internal static unsafe void DestroyCommandPointer(std.ftl* pointer)
    {
        abin((std.fut*)pointer);
    }

    /// <summary>
    /// Equal when both hold the same element address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.ranges.cjo.fsr* left, std.ranges.cjo.fsr* right)
    {
        return *(int*)left == *(int*)right;
    }

    /// <summary>
    /// Steps by 4 bytes, one pointer-sized element.
    /// </summary>
    internal static unsafe std.ranges.cjo.fsr* Increment(std.ranges.cjo.fsr* iterator)
    {
        *(int*)iterator = *(int*)iterator + 4;
        return iterator;
    }

    /// <summary>
    /// The selector sits at offset 0 of the box.
    /// </summary>
    internal static unsafe viz.ko.__l2.ciq* GetSelector(std.ranges.cnj* box)
    {
        return (viz.ko.__l2.ciq*)box;
    }

    /// <summary>
    /// Forwards to abip.
    /// </summary>
    internal static unsafe void DestroyVector(std.fug* vector)
    {
        abip(vector);
    }

    /// <summary>
    /// RaycastHit elements are 40 bytes, so first and last 120 bytes apart means 3 hits.
    /// </summary>
    internal static unsafe uint Size(std.fuj* vector)
    {
        return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) / 40);
    }

    /// <summary>
    /// Returns the pointer one past the last hit.
    /// </summary>
    internal static unsafe viz.RaycastHit* DataEnd(std.fuj* vector)
    {
        return (viz.RaycastHit*)(*(int*)((byte*)vector + 4));
    }

    /// <summary>
    /// Returns the first hit, or null for an array that was never filled.
    /// </summary>
    internal static unsafe viz.RaycastHit* Data(std.fuj* vector)
    {
        return (viz.RaycastHit*)(*(int*)vector);
    }

    /// <summary>
    /// Frees the whole allocation, sized from the end-of-capacity field rather than the element
    /// count, then resets all three fields so a second call does nothing.
    /// </summary>
    internal static unsafe void Tidy(std.fuj* vector)
    {
        if (*(int*)vector != 0)
        {
            // For room for 3 hits the byte count passed is (120 / 40) * 40 = 120.
            kzo((viz.RaycastHit*)(*(int*)vector), (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) / 40 * 40));
            *(int*)vector = 0;
            *(int*)((byte*)vector + 4) = 0;
            *(int*)((byte*)vector + 8) = 0;
        }
    }

    /// <summary>
    /// The presence flag follows the 40-byte payload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.fuk* optional)
    {
        return *(byte*)((byte*)optional + 40) != 0;
    }

    /// <summary>
    /// Elements are 12 bytes; there is no bounds check, so position must be below Size.
    /// </summary>
    internal static unsafe std.ahp* ElementAt(std.ful* vector, uint position)
    {
        return (std.ahp*)((int)(position * 12u) + *(int*)vector);
    }

    /// <summary>
    /// Byte span divided by the 12-byte element size.
    /// </summary>
    internal static unsafe uint Size(std.ful* vector)
    {
        return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) / 12);
    }

    /// <summary>
    /// Releases through abix.
    /// </summary>
    internal static unsafe void DestroyVector(std.ful* vector)
    {
        abix(vector);
    }

    /// <summary>
    /// Move assignment: a self-move returns at once, otherwise the target's old contents are
    /// released before its three fields are taken from the source.
    /// </summary>
    internal static unsafe std.ful* MoveAssign(std.ful* target, std.ful* source)
    {
        if (target == source)
        {
            return target;
        }
        // Releasing first keeps the target's old storage from leaking once its fields are
        // overwritten.
        abix(target);
        *(int*)target = *(int*)source;
        *(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
        *(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
        *(int*)source = 0;
        *(int*)((byte*)source + 4) = 0;
        *(int*)((byte*)source + 8) = 0;
        // The source is left empty, so releasing it later frees nothing.
        return target;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.ful* Forward(std.ful* argument)
    {
        return argument;
    }

    /// <summary>
    /// All three fields zeroed means an empty array with no storage.
    /// </summary>
    internal static unsafe std.ful* ConstructVector(std.ful* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// The rejection sits at offset 0 of the optional; its presence flag is not checked here.
    /// </summary>
    internal static unsafe viz.NodeModificationRejection* GetRejection(std.fum* optional)
    {
        return (viz.NodeModificationRejection*)optional;
    }

    /// <summary>
    /// Elements are 88 bytes, the same stride used for mesh items.
    /// </summary>
    internal static unsafe uint Size(std.cyw* vector)
    {
        return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) / 88);
    }

    /// <summary>
    /// The presence flag follows the 32-byte payload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.fun* optional)
    {
        return *(byte*)((byte*)optional + 32) != 0;
    }

    /// <summary>
    /// Only the presence flag is cleared; the payload bytes are left as they were.
    /// </summary>
    internal static unsafe std.fun* ConstructEmptyOptional(std.fun* optional)
    {
        *(sbyte*)((byte*)optional + 32) = 0;
        return optional;
    }

    /// <summary>
    /// Same as the previous overload: only the flag at offset 32 is cleared.
    /// </summary>
    internal static unsafe std.fum* ConstructEmptyOptional(std.fum* optional)
    {
        *(sbyte*)((byte*)optional + 32) = 0;
        return optional;
    }

    /// <summary>
    /// Entity modifications are 16 bytes apart, matching the layout set up by
    /// ConstructEntityModification; no bounds check.
    /// </summary>
    internal static unsafe viz.EntityModification* ElementAt(std.fup* vector, uint position)
    {
        return (viz.EntityModification*)((int)(position * 16u) + *(int*)vector);
    }

    /// <summary>
    /// Appends through EmplaceBack and drops the returned element pointer.
    /// </summary>
    internal static unsafe void PushBack(std.fup* vector, viz.EntityModification* value)
    {
        EmplaceBack(vector, value);
    }

    /// <summary>
    /// Releases through abja.
    /// </summary>
    internal static unsafe void DestroyVector(std.fup* vector)
    {
        abja(vector);
    }

    /// <summary>
    /// Move constructor: each of end, last and first is read and then cleared in the source before
    /// being written into the target.
    /// </summary>
    internal static unsafe std.fup* ConstructVector(std.fup* target, std.fup* source)
    {
        viz.EntityModification* end = (viz.EntityModification*)(*(int*)((byte*)source + 8));
        *(int*)((byte*)source + 8) = 0;
        viz.EntityModification* last = (viz.EntityModification*)(*(int*)((byte*)source + 4));
        *(int*)((byte*)source + 4) = 0;
        viz.EntityModification* first = (viz.EntityModification*)(*(int*)source);
        *(int*)source = 0;
        *(int*)target = (int)first;
        *(int*)((byte*)target + 4) = (int)last;
        *(int*)((byte*)target + 8) = (int)end;
        return target;
    }

    /// <summary>
    /// An empty array with all three fields zero.
    /// </summary>
    internal static unsafe std.fup* ConstructVector(std.fup* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// Node modifications are 16 bytes apart: three fields plus the fragment pointer at offset 12.
    /// </summary>
    internal static unsafe viz.NodeModification* ElementAt(std.fuq* vector, uint position)
    {
        return (viz.NodeModification*)((int)(position * 16u) + *(int*)vector);
    }

    /// <summary>
    /// Appends through abgr.
    /// </summary>
    internal static unsafe void PushBack(std.fuq* vector, viz.NodeModification* value)
    {
        abgr(vector, value);
    }

    /// <summary>
    /// Releases through abjc.
    /// </summary>
    internal static unsafe void DestroyVector(std.fuq* vector)
    {
        abjc(vector);
    }

    /// <summary>
    /// An empty array with all three fields zero.
    /// </summary>
    internal static unsafe std.fuq* ConstructVector(std.fuq* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// The promise lives 8 bytes past the address held by the handle, matching GetQueryResult.
    /// </summary>
    internal static unsafe viz.QueryTask.QueryTaskPromise* GetPromise(std.ahn* handle)
    {
        return (viz.QueryTask.QueryTaskPromise*)(*(int*)handle + 8);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsValid(std.ahn* handle)
    {
        // A handle is valid when its address field is non-zero.
        return *(int*)handle != 0;
    }

    /// <summary>
    /// The first member sits at offset 0.
    /// </summary>
    internal static unsafe uint* GetCompressedFirst(std.ahw* pair)
    {
        return (uint*)pair;
    }

    /// <summary>
    /// Starts the target empty, then has abgv fill it from the source's first and last pointers,
    /// using the 40-byte element count.
    /// </summary>
    [SpecialName]
    internal static unsafe std.ahu* CopyConstruct(std.ahu* target, std.ahu* source)
    {
        *(int*)target = 0;
        *(int*)((byte*)target + 4) = 0;
        *(int*)((byte*)target + 8) = 0;
        // Source elements 80 bytes apart give a count of 2.
        abgv(target, (uint)((*(int*)((byte*)source + 4) - *(int*)source) / 40), (viz.NodeAttributeQueryCondition**)source, (viz.NodeAttributeQueryCondition**)((byte*)source + 4));
        return target;
    }

    /// <summary>
    /// Same scheme as the previous copy constructor, with 24-byte elements.
    /// </summary>
    [SpecialName]
    internal static unsafe std.chk* CopyConstruct(std.chk* target, std.chk* source)
    {
        *(int*)target = 0;
        *(int*)((byte*)target + 4) = 0;
        *(int*)((byte*)target + 8) = 0;
        abgx(target, (uint)((*(int*)((byte*)source + 4) - *(int*)source) / 24), (std.abl**)source, (std.abl**)((byte*)source + 4));
        return target;
    }

    /// <summary>
    /// The presence flag sits at offset 4, after a 4-byte payload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.ahq* optional)
    {
        return *(byte*)((byte*)optional + 4) != 0;
    }

    /// <summary>
    /// Clears the flag at offset 12 and leaves the payload as it was.
    /// </summary>
    internal static unsafe std.cpq* ConstructEmptyOptional(std.cpq* optional, std.nullopt_t none)
    {
        *(sbyte*)((byte*)optional + 12) = 0;
        return optional;
    }

    /// <summary>
    /// The end of the event-type range is the value 8, whatever the range holds, so a loop that
    /// starts at ConstructIterator and compares with NotEqual stops when the value reaches 8.
    /// </summary>
    internal static unsafe viz.fur* End(viz.fur* range, viz.fur* iterator)
    {
        *(int*)iterator = 8;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqual(viz.fur* left, viz.fur* right)
    {
        // Compares the two stored event-type values.
        return *(int*)left != *(int*)right;
    }

    internal static unsafe viz.NodeEventType Dereference(viz.fur* iterator)
    {
        // The iterator's value is the event type itself.
        return (viz.NodeEventType)(*(int*)iterator);
    }

    /// <summary>
    /// Iteration over event types starts at 0.
    /// </summary>
    internal static unsafe viz.fur* ConstructIterator(viz.fur* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    /// <summary>
    /// Appends an entity pointer: when last differs from end there is room and abkv appends in
    /// place; when they are equal the array is full, so abkw is given the insert position.
    /// </summary>
    internal static unsafe void PushBack(std.cre* vector, viz.Entity** value)
    {
        if (*(int*)((byte*)vector + 4) != *(int*)((byte*)vector + 8))
        {
            abkv(vector, value);
        }
        else
        {
            abkw(vector, (viz.Entity**)(*(int*)((byte*)vector + 4)), value);
        }
    }

    /// <summary>
    /// An empty array with all three fields zero.
    /// </summary>
    internal static unsafe std.cre* ConstructVector(std.cre* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// Counts the bytes before the NUL terminator and passes the pointer and length to abmc; "abc"
    /// gives 3.
    /// </summary>
    internal static unsafe std.op* Assign(std.op* text, sbyte* source)
    {
        sbyte* end = source;
        // An empty string skips the loop, so its length is 0.
        if (*source != 0)
        {
            do
            {
                end++;
            }
            while (*end != 0);
        }
        int length = (int)(end - source);
        return abmc(text, source, (uint)length);
    }

    /// <summary>
    /// Both fields start at zero.
    /// </summary>
    internal static unsafe std.ftl* ConstructPointer(std.ftl* pointer)
    {
        *(int*)pointer = 0;
        *(int*)((byte*)pointer + 4) = 0;
        return pointer;
    }

    /// <summary>
    /// Both fields start at zero.
    /// </summary>
    internal static unsafe std.fut* ConstructPointer(std.fut* pointer)
    {
        *(int*)pointer = 0;
        *(int*)((byte*)pointer + 4) = 0;
        return pointer;
    }

    /// <summary>
    /// Stores only the node pointer; the allocator is not kept.
    /// </summary>
    internal static unsafe std.fua* ConstructNodeHolder(std.fua* holder, std.fuu* node, std.fuv* allocator)
    {
        *(int*)holder = (int)node;
        return holder;
    }

    /// <summary>
    /// The single field starts at zero; the tag only selects this overload.
    /// </summary>
    internal static unsafe std.bci* ConstructCompressedPair(std.bci* pair, std._Zero_then_variadic_args_t tag)
    {
        *(int*)pair = 0;
        return pair;
    }

    /// <summary>
    /// Returns the tuple untouched; the selector is not stored.
    /// </summary>
    internal static unsafe std.ckf* ConstructTuple(std.ckf* tuple, viz.ko.__l2.ciq* selector)
    {
        return tuple;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe viz.CreateEntityCommand* Forward(viz.CreateEntityCommand* argument)
    {
        return argument;
    }

    /// <summary>
    /// Records the argument count and the store's address; for this one-value store the count is 1.
    /// </summary>
    internal static unsafe std.fsd* ConstructFormatArgs(std.fsd* arguments, std.ftm* store)
    {
        *(int*)arguments = 1;
        *(int*)((byte*)arguments + 4) = (int)store;
        return arguments;
    }

    /// <summary>
    /// The largest sbyte value.
    /// </summary>
    internal static sbyte MaxValue()
    {
        return 127;
    }

    /// <summary>
    /// Two values, count 2.
    /// </summary>
    internal static unsafe std.fsd* ConstructFormatArgs(std.fsd* arguments, std.ftp* store)
    {
        *(int*)arguments = 2;
        *(int*)((byte*)arguments + 4) = (int)store;
        return arguments;
    }

    /// <summary>
    /// One value, count 1.
    /// </summary>
    internal static unsafe std.fsd* ConstructFormatArgs(std.fsd* arguments, std.ftq* store)
    {
        *(int*)arguments = 1;
        *(int*)((byte*)arguments + 4) = (int)store;
        return arguments;
    }

    /// <summary>
    /// One text argument, count 1.
    /// </summary>
    internal static unsafe std.fsd* ConstructFormatArgs(std.fsd* arguments, std.ftr* store)
    {
        *(int*)arguments = 1;
        *(int*)((byte*)arguments + 4) = (int)store;
        return arguments;
    }

    /// <summary>
    /// Text and one value, count 2.
    /// </summary>
    internal static unsafe std.fsd* ConstructFormatArgs(std.fsd* arguments, std.fts* store)
    {
        *(int*)arguments = 2;
        *(int*)((byte*)arguments + 4) = (int)store;
        return arguments;
    }

    /// <summary>
    /// Text and two values, count 3.
    /// </summary>
    internal static unsafe std.fsd* ConstructFormatArgs(std.fsd* arguments, std.ftt* store)
    {
        *(int*)arguments = 3;
        *(int*)((byte*)arguments + 4) = (int)store;
        return arguments;
    }

    /// <summary>
    /// Text, a view and two values, count 4.
    /// </summary>
    internal static unsafe std.fsd* ConstructFormatArgs(std.fsd* arguments, std.ftu* store)
    {
        *(int*)arguments = 4;
        *(int*)((byte*)arguments + 4) = (int)store;
        return arguments;
    }

    /// <summary>
    /// The seven-argument store, count 7.
    /// </summary>
    internal static unsafe std.fsd* ConstructFormatArgs(std.fsd* arguments, std.ftv* store)
    {
        *(int*)arguments = 7;
        *(int*)((byte*)arguments + 4) = (int)store;
        return arguments;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.ranges.cjo* Forward(std.ranges.cjo* argument)
    {
        return argument;
    }

    /// <summary>
    /// Returns the box untouched; the selector is not stored.
    /// </summary>
    internal static unsafe std.ranges.cnj* ConstructMovableBox(std.ranges.cnj* box, std.in_place_t tag, viz.ko.__l2.ciq* selector)
    {
        return box;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe viz.RaycastHit* Forward(viz.RaycastHit* pointer)
    {
        return pointer;
    }

    /// <summary>
    /// Performs no check; both iterators are ignored.
    /// </summary>
    internal static unsafe void VerifyRange(std.fvd* first, std.fvd* last)
    {
    }

    /// <summary>
    /// All three pointer fields start at zero, giving an empty array.
    /// </summary>
    internal static unsafe std.fve* ConstructCompressedPair(std.fve* pair, std._Zero_then_variadic_args_t tag)
    {
        *(int*)pair = 0;
        *(int*)((byte*)pair + 4) = 0;
        *(int*)((byte*)pair + 8) = 0;
        return pair;
    }

    /// <summary>
    /// Appends a moved entity modification and returns where it now lives.
    /// </summary>
    internal static unsafe viz.EntityModification* EmplaceBack(std.fup* vector, viz.EntityModification* value)
    {
        // Spare capacity exists when last differs from end: the element is built at last and last
        // moves on by 16 bytes.
        if (*(int*)((byte*)vector + 4) != *(int*)((byte*)vector + 8))
        {
            abph((viz.EntityModification*)(*(int*)((byte*)vector + 4)), value);
            int last = *(int*)((byte*)vector + 4);
            *(int*)((byte*)vector + 4) = *(int*)((byte*)vector + 4) + 16;
            return (viz.EntityModification*)last;
        }
        // When the array is full, abkh handles the append and is given last as the insert
        // position.
        int position = *(int*)((byte*)vector + 4);
        return abkh(vector, (viz.EntityModification*)position, value);
    }

    internal static unsafe std.fvf* Forward(std.fvf* argument)
    {
        return argument;
    }

    /// <summary>
    /// Writes the new pointer in and returns the one it replaced.
    /// </summary>
    internal static unsafe viz.EntityModification* Exchange(viz.EntityModification** value, void** newValue)
    {
        int previous = *(int*)value;
        *(int*)value = *(int*)newValue;
        return (viz.EntityModification*)previous;
    }

    /// <summary>
    /// Stores the three array pointers as given; the allocator and tag are not kept.
    /// </summary>
    internal static unsafe std.fvg* ConstructCompressedPair(std.fvg* pair, std._One_then_variadic_args_t tag, std.fvf* allocator, viz.EntityModification** first, viz.EntityModification** last, viz.EntityModification** end)
    {
        *(int*)pair = *(int*)first;
        *(int*)((byte*)pair + 4) = *(int*)last;
        *(int*)((byte*)pair + 8) = *(int*)end;
        return pair;
    }
}
