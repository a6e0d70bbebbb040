using System;
using System.Collections;
using System.Collections.Generic;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Holds the information about parameters.
    /// </summary>
    public class Parameter30 : Parameter
    {
        internal Parameter30(string name, string unit, Type type) : base(name, unit, type)
        {
            this.Initialize();
        }

        internal Parameter30(string name, string unit, Type type, object value) : base(name, unit, type, value)
        {
            this.Initialize();
        }

        internal Parameter30(string name, string unit, Type type, IList values) : base(name, unit, type, values)
        {
            this.Initialize();
        }

        internal Parameter30(string name, string unit, Type type, object value, LasDataFormat format) : base(name, unit, type, value, format)
        {
            this.Initialize();
        }

        internal Parameter30(string name, string unit, Type type, IList values, LasDataFormat format) : base(name, unit, type, values, format)
        {
            this.Initialize();
        }

        internal Parameter30(string name, string unit, Type type, object value, LasDataFormat format, string description) : base(name, unit, type, value, format, description)
        {
            this.Initialize();
        }

        internal Parameter30(string name, string unit, Type type, IList values, LasDataFormat format, string description) : base(name, unit, type, values, format, description)
        {
            this.Initialize();
        }

        private void Initialize()
        {
            // Every constructor runs this, so the association lists are never null on a
            // constructed instance; the Add/Remove/Get methods depend on that.
            m_AssociatedChannels = new List<IChannel>();
            m_AssociatedParameters = new List<Parameter>();

            // Runs in step with m_AssociatedChannels: entry i holds the chosen element indexes for
            // channel i, or null when channel i is a plain (non-array) channel. Every add or
            // remove on one list must do the same on the other, or the positions stop lining up.
            m_ArrayChannelAssIndexList = new List<List<int>>();
        }

        /// <summary>
        /// Associate a <see cref="IChannel"/> with the current Parameter.
        /// </summary>
        /// <param name="associatedChannel">The <see cref="IChannel"/> to be associated.</param>
        /// <exception cref="ArgumentException">Thrown when the associatedChannel is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the associatedChannel is an Array Channel.</exception>
        /// <exception cref="ArgumentException">Thrown when the Circular Association is createing by the current Association operation.</exception>
        /// <exception cref="ArgumentException">Thrown when the associatedChannel is already added.</exception>
        /// <exception cref="InvalidOperationException">Thrown when the current section is <see cref="VersionSection"/> or <see cref="WellSection"/>.</exception>
        public void AddAssociation(IChannel associatedChannel)
        {
            if (associatedChannel == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }

            // The as-cast gives null for any IChannel that is not a Channel, and the Count read
            // below then throws NullReferenceException instead of an ArgumentException.
            Channel associatedChannel20 = associatedChannel as Channel;

            // A Count above zero marks an array channel; those must go through the overload that
            // takes an element index.
            if (associatedChannel20.Count > 0)
            {
                throw new ArgumentException(SR.InvalidAssociationOperationForArrayChannel);
            }

            // A parameter not yet added to a section has no parent, so this check is skipped and
            // the association is allowed.
            if (m_ParentSection != null)
            {
                if (m_ParentSection.Name.Equals(SR.VersionSection) || m_ParentSection.Name.Equals(SR.WellSection))
                {
                    throw new InvalidOperationException(SR.CannotAddAssociations);
                }
            }

            // Runs before the duplicate check, so a channel that would close a loop is rejected as
            // circular even if it is already linked.
            if (LasWriterHelper.HasCircularAssociations(associatedChannel20, this))
            {
                throw new ArgumentException(SR.CircularAssociationNotAllowed);
            }

            if (!m_AssociatedChannels.Contains(associatedChannel))
            {
                m_AssociatedChannels.Add(associatedChannel);
                // Keeps the paired list aligned; a null slot means "whole channel, no element
                // indexes".
                m_ArrayChannelAssIndexList.Add(null);
            }
            else
            {
                throw new ArgumentException(SR.ItemAlreadyExistException);
            }
        }

        /// <summary>
        /// Associates Array Channel with the current Parameter.
        /// </summary>
        /// <param name="associatedChannel">Array channel to be associated.</param>
        /// <param name="index">Index of the Array Channel to be associated.</param>
        public void AddAssociation(IChannel associatedChannel, int index)
        {
            if (associatedChannel == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }

            if (m_ParentSection != null)
            {
                if (m_ParentSection.Name.Equals(SR.VersionSection) || m_ParentSection.Name.Equals(SR.WellSection))
                {
                    throw new InvalidOperationException(SR.CannotAddAssociations);
                }
            }

            // Unlike the single-argument overload, this one takes both plain and array channels;
            // for a plain channel the index is ignored.
            Channel channel20 = associatedChannel as Channel;

            if (LasWriterHelper.HasCircularAssociations(channel20, this))
            {
                throw new ArgumentException(SR.CircularAssociationNotAllowed);
            }

            // A plain channel is linked as a whole, so it is stored the same way as in
            // AddAssociation(IChannel) and the index is not checked.
            if (channel20.Count == 0)
            {
                if (!m_AssociatedChannels.Contains(associatedChannel))
                {
                    m_AssociatedChannels.Add(associatedChannel);
                    m_ArrayChannelAssIndexList.Add(null);
                }
                else
                {
                    throw new ArgumentException(SR.ItemAlreadyExistException);
                }
            }
            else if (index == 0 || index > channel20.Count)
            {
                throw new ArgumentOutOfRangeException(SR.indexParameter);
            }
            else
            {
                if (!m_AssociatedChannels.Contains(associatedChannel))
                {
                    m_AssociatedChannels.Add(associatedChannel);
                    // A new list is made for each newly linked array channel, so channels never
                    // share one index list.
                    m_ArrayChannelIndexes = new List<int>();
                    m_ArrayChannelIndexes.Add(index);
                    m_ArrayChannelAssIndexList.Add(m_ArrayChannelIndexes);
                }
                else
                {
                    // The channel is already linked, so its existing index list is extended. If a
                    // list position holds null here, Contains on it throws NullReferenceException.
                    int assChannelIndex = m_AssociatedChannels.IndexOf(associatedChannel);
                    if (m_ArrayChannelAssIndexList[assChannelIndex].Contains(index))
                    {
                        throw new ArgumentException(SR.ItemAlreadyExistException);
                    }
                    m_ArrayChannelAssIndexList[assChannelIndex].Add(index);
                }
            }
        }

        /// <summary>
        /// Get the associated Array Channels.
        /// </summary>
        /// <param name="channel">Associated Array Channel for which the indexes to be fetched.</param>
        /// <returns>Returns the associated Array Channel Indexes.</returns>
        public IList<int> GetAssociatedArrayChannelIndexes(IChannel channel)
        {
            if (channel == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }
            // For a plain channel, null is returned before any lookup; callers cannot tell this
            // apart from "not associated".
            if ((channel as Channel).Count == 0)
            {
                return null;
            }
            int assChannelIndex = m_AssociatedChannels.IndexOf(channel);
            if (assChannelIndex >= 0)
            {
                // The result is a read-only wrapper over the live list, so later add or remove
                // calls show through it.
                return m_ArrayChannelAssIndexList[assChannelIndex].AsReadOnly();
            }
            return null;
        }

        /// <summary>
        /// Associate a <see cref="Parameter"/> with the current Parameter.
        /// </summary>
        /// <param name="associatedParameter">The <see cref="Parameter"/> to be associated.</param>
        /// <exception cref="ArgumentException">Exception will be thrown when associatedParameter is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the associatedChannel is a Channel Array.</exception>
        /// <exception cref="ArgumentException">Thrown when the Circular Association is creating by the current Association operation.</exception>
        /// <exception cref="ArgumentException">Thrown when the associatedChannel is already added.</exception>
        /// <exception cref="InvalidOperationException">Thrown when the current section is <see cref="VersionSection"/> or <see cref="WellSection"/>.</exception>
        public void AddAssociation(Parameter associatedParameter)
        {
            if (associatedParameter == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }

            if (m_ParentSection != null)
            {
                if (m_ParentSection.Name.Equals(SR.VersionSection) || m_ParentSection.Name.Equals(SR.WellSection))
                {
                    throw new InvalidOperationException(SR.CannotAddAssociations);
                }
            }

            // A parameter cannot be linked to itself, whether matched by Equals or by an equal
            // name; the name comparison is case-sensitive.
            if (this.Equals(associatedParameter))
            {
                throw new ArgumentException(SR.InvalidAsssociationOperation);
            }

            // Rejects a different instance with the same name as well, which covers duplicate or
            // indexed entries of the same parameter.
            if (Name.Equals(associatedParameter.Name))
            {
                throw new ArgumentException(SR.InvalidAsssociationOperation);
            }

            if (LasWriterHelper.HasCircularAssociations(associatedParameter, this))
            {
                throw new ArgumentException(SR.CircularAssociationNotAllowed);
            }

            if (!m_AssociatedParameters.Contains(associatedParameter))
            {
                m_AssociatedParameters.Add(associatedParameter);
            }
            else
            {
                throw new ArgumentException(SR.ItemAlreadyExistException);
            }
        }

        /// <summary>
        /// Removes associated <see cref="Parameter"/>.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>Returns true if remove is successful, else returns false.</returns>
        /// <exception cref="ArgumentException">Exception will be thrown when associatedParameter is null.</exception>
        public bool RemoveAssociation(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }
            else
            {
                return m_AssociatedParameters.Remove(parameter);
            }
        }

        /// <summary>
        /// Removes associated <see cref="IChannel"/>.
        /// </summary>
        /// <param name="channel"></param>
        /// <returns>Returns true if remove is successful, else returns false.</returns>
        /// <exception cref="ArgumentException">Exception will be thrown when associatedParameter is null.</exception>
        public bool RemoveAssociation(IChannel channel)
        {
            if (channel == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }
            else if ((channel as Channel).Count > 0)
            {
                throw new ArgumentException(SR.InvalidArrayChannelAssociationRemovalOperation);
            }
            else
            {
                int assChannelIndex = m_AssociatedChannels.IndexOf(channel);
                if (assChannelIndex >= 0)
                {
                    // The paired slot is removed first, while the position is still known; once
                    // the channel is removed, IndexOf can no longer find it.
                    m_ArrayChannelAssIndexList.RemoveAt(assChannelIndex);
                }
                return m_AssociatedChannels.Remove(channel);
            }

        }

        /// <summary>
        /// Removes Associated Array <see cref="IChannel"/>.
        /// </summary>
        /// <param name="associatedChannel">Associated Array Channel to be removed.</param>
        /// <param name="index">Index of the Associated Array Channel to be removed.</param>
        /// <returns>Returns true if removed else returns false.</returns>
        public bool RemoveAssociation(IChannel associatedChannel, int index)
        {
            if (associatedChannel == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }

            int assChannelIndex;

            Channel ass20 = associatedChannel as Channel;

            // For a plain channel the index is ignored and the whole association is removed.
            if (ass20.Count == 0)
            {
                assChannelIndex = m_AssociatedChannels.IndexOf(ass20);
                if (assChannelIndex >= 0)
                {
                    m_ArrayChannelAssIndexList.RemoveAt(assChannelIndex);
                }
                return m_AssociatedChannels.Remove(ass20);
            }
            else if (index == 0 || index > ass20.Count)
            {
                return false;
            }
            else
            {
                assChannelIndex = m_AssociatedChannels.IndexOf(ass20);
                if (assChannelIndex >= 0)
                {
                    List<int> assIndexes = m_ArrayChannelAssIndexList[assChannelIndex];
                    if (assIndexes.Remove(index))
                    {
                        // Removing the last element index also drops the channel, so an array
                        // channel is never left linked with an empty index list.
                        if (assIndexes.Count == 0)
                        {
                            m_ArrayChannelAssIndexList.RemoveAt(assChannelIndex);
                            return m_AssociatedChannels.Remove(ass20);
                        }
                        return true;
                    }

                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// Clears all the  <see cref="IChannel"/>s and <see cref="Parameter"/>s that were associated.
        /// </summary>
        public void ClearAllAssociations()
        {
            m_AssociatedChannels.Clear();
            m_AssociatedParameters.Clear();
            // All three lists are cleared together so the paired lists stay aligned at length
            // zero.
            m_ArrayChannelAssIndexList.Clear();
        }

        /// <summary>
        /// Gets associated <see cref="Parameter"/>s.
        /// </summary>
        /// <returns>Returns associated <see cref="Parameter"/>.</returns>
        public IEnumerable<Parameter> GetParameterAssociations()
        {
            // Returns the live internal list, not a copy; a caller that casts it back to a list
            // can change associations without any of the checks above.
            return m_AssociatedParameters;
        }

        /// <summary>
        /// Gets associated <see cref="IChannel"/>s.
        /// </summary>
        /// <returns>Returns associated <see cref="IChannel"/>s.</returns>
        public IEnumerable<IChannel> GetChannelAssociations()
        {
            return m_AssociatedChannels;
        }
    }
}
