namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// The PeProjcs class represents the Projected Coordinate System component of
    /// the Projected Coordinate System in the Projection Engine 
    /// (PCS := GCS + Projection + linunit).  The GCS is made up of 
    /// a Datum (spheroid + geodetic translation), a Prime Meridian (angular offset
    /// from the Prime Meridian), and an angular unit.  The Projection specifies
    /// the type of projection, while the other fields specify the parameters of 
    /// the projection and the final unit.
    /// </summary>
	public class PeProjcs : PeCoordsys
	{
        private PeAuthority mAuthority;
        private PeMetadata mMetadata;
        private PeGeogcs mGeogcs;
        private PeProjection mProjection;
        private PeParameter[] mParameters;
        private PeLinunit mLinunit;
        private PeConstants mPCSconstants;
        private int mConstStatus;

		private void init()
		{
			mHdr = new PeHeader(2);
            mAuthority = null;
            mMetadata = null;
            mGeogcs = null;
            mProjection = null;
            mParameters = null;
            mLinunit = null;
            mPCSconstants = null;
            mConstStatus = 0;
		}

        /// <summary>
        /// Creates a ProjectedCoordinateSystem (PCS) object
        /// </summary>
        internal PeProjcs()
        {
            init();
        }

        /// <summary>
        /// Creates a ProjectedCoordinateSystem (PCS) object
        /// </summary>
        /// <param name="name">
        /// name of the projected coordinate system.
        /// </param>
        /// <param name="geogcs"> 
        /// specifies the angular unit and (indirectly) the
        /// spheroid eccentricity and axis, geodetic translation, 
        /// prime meridian unit and angular offset
        /// from the Greenwich meridian.
        /// </param>
        /// <param name="projection">
        /// specifies the type of projection.
        /// </param>
        /// <param name="parameters">
        /// specifies the parameters of the Projection.  Some 
        /// parameters specify angles, which must be in the same
        /// units as the AngularUnit argument.  The elements of the
        /// array vary with the chosen Projection.  See the source file
        /// PeProjection.cs for the number and order of the parameters
        /// relative to a given Projection.  Parameters are accessible
        /// by name: see PeProjectionParameter().
        /// </param>
        /// <param name="linunit">
        /// specifies the linear unit 
        /// </param>
        public PeProjcs(string name, PeGeogcs geogcs, PeProjection projection, 
                             PeParameter[] parameters, PeLinunit linunit)
        {
            // Names of 80 characters or more are rejected, and a null name passes. The checks run
            // in this order, so the error code reflects the first failing argument.
            if (name != null && name.Length >= 80)
            {
                throw new PeProjectionException("PeProjcs()", 354, name);
            }
            if (geogcs == null)
            {
                throw new PeProjectionException("PeProjcs()", 331);
            }
            if (projection == null)
            {
                throw new PeProjectionException("PeProjcs()", 328);
            }
            if (linunit == null)
            {
                throw new PeProjectionException("PeProjcs()", 324);
            }
            if (parameters == null)
            {
                throw new PeProjectionException("PeProjcs()", 330);
            }

            init();
            mHdr.setName(PeSynonym.lookup(name, PeProjcsSyns.getList()));
            mHdr.setStatus(1);
            mAuthority = null;
            // The arguments are stored, not copied. This object then owns them, and Delete()
            // deletes them.
            mGeogcs = geogcs;
            mProjection = projection;
            mParameters = parameters;
            mLinunit = linunit;
            mPCSconstants = null;
        }

        /// <summary>
        /// Construct a projected coordinate system 
        /// </summary>
        /// <param name="name">
        /// name of the projection.
        /// </param>
        /// <param name="geogcs"> 
        /// specifies the angular unit and (indirectly) the
        /// spheroid eccentricity and axis, geodetic translation, 
        /// prime meridian unit and angular offset
        /// from the Greenwich meridian.
        /// </param>
        /// <param name="projection">
        /// specifies the type of projection.
        /// </param>
        /// <param name="parameters">
        /// specifies the parameters of the Projection.  Some
        /// parameters specify angles, which must be in the same
        /// units as the AngularUnit argument.  The elements of the
        /// array vary with the chosen Projection.  See the source
        /// file PeProjection.cs for the number and order of the 
        /// parameters relative to a given Projection.  Parameters
        /// are accessible by name: see PeProjectionParameter().
        /// </param>
        /// <param name="linunit">
        /// specifies the linear unit
        /// </param>
        /// <returns>
        /// the new projected coordinate system, or null on failure
        /// </returns>
        public static PeProjcs fromArgs(string name, PeGeogcs geogcs, 
                    PeProjection projection, PeParameter[] parameters, 
                    PeLinunit linunit)
        {
            PeProjcs new1 = null;
            try
            {
                // Every PeProjectionException from the constructor becomes a null result; other
                // exceptions pass through.
                new1 = new PeProjcs(name, geogcs, projection, parameters, 
                                             linunit);
            }
            catch (PeProjectionException)
            {
                new1 = null;
            }
            return new1;
        }
        
        /// <summary>
        /// Construct a projected coordinate system 
        /// </summary>
        /// <param name="str">
        ///  a string reference for the function to parse to determine
        /// the name of the pre-defined keyword for the function
        /// </param>
        /// <returns>
        /// the parsed projected coordinate system, or null on failure
        /// </returns>
        public static PeProjcs fromString(string str)
        {
            PeProjcs new1 = null;
            try
            {
                // A null string reaches the catch below and yields null.
                if (str == null)
                {
                    throw new PeProjectionException(
                        "PeProjcs.fromString()",
                        456);
                }
                PeTokenList tl = new PeTokenList();
                // A non-zero result from the token parser leaves new1 null.
                if (tl.parse(str, "projcs") == 0)
                {
                    new1 = new PeProjcs();
                    new1.parse(tl, 0);
                    tl.Delete();
                }
            }
            catch (PeProjectionException)
            {
                new1 = null;
            }
            return new1;
        }

        /// <summary>
        /// Make a copy of this ProjectedCoordinateSystem object.
        /// </summary>
        public override PeObject clone()
        {
            // The header is cloned, including any authority code, so getAuth() on the copy can
            // rebuild the authority. Loaded constants are not copied: the copy starts at status 0
            // and needs loadConstants().
            PeProjcs new1 = new PeProjcs();
            new1.mHdr = this.mHdr.clone();
            new1.mAuthority = (mAuthority == null) ? null
                   : (PeAuthority)mAuthority.clone();
            new1.mMetadata = (mMetadata == null) ? null
                   : (PeMetadata)mMetadata.clone();
            new1.mGeogcs = (PeGeogcs)mGeogcs.clone();
            new1.mProjection = (PeProjection)mProjection.clone();
            new1.mLinunit = (PeLinunit) mLinunit.clone();
            // This copy reads exactly 16 parameter slots and dereferences geogcs, projection and
            // unit, so it throws on an object after Delete().
            new1.mParameters = new PeParameter[16];
            int i;
            for (i = 0; i < 16; i++)
            {
                if (mParameters[i] == null)
                {
                    new1.mParameters[i] = null;
                }
                else
                {
                    new1.mParameters[i]
                        = (PeParameter)mParameters[i].clone();
                }
            }
            return new1;
        }

        /// <summary>
        /// Delete this object, freeing its members.
        /// </summary>
        public override void Delete()
        {
            /* free all members of the projected coordinate */
            mHdr.Delete();
            // Every member ends null, so no other method can be used on this object afterwards.
            mHdr = null;
            if (mAuthority != null)
            {
                mAuthority.Delete();
            }
            mAuthority = null;
            if (mMetadata != null)
            {
                mMetadata.Delete();
            }
            mMetadata = null;
            if (mGeogcs != null)
            {
                mGeogcs.Delete();
            }
            mGeogcs = null;
            if (mProjection != null)
            {
                mProjection.Delete();
            }
            mProjection = null;
            if (mParameters != null)
            {
                for (int i = 0; i < 16;
                                                                      i++)
                {
                    if (mParameters[i] != null)
                    {
                        mParameters[i].Delete();
                        mParameters[i] = null;
                    }
                }
                mParameters = null;
            }
            if (mLinunit != null)
            {
                mLinunit.Delete();
            }
            mLinunit = null;
            if (mPCSconstants != null)
            {
                mPCSconstants.Delete();
            }
            mPCSconstants = null;
        }

        /// <summary>
        /// tests whether two objects are equal
        /// </summary>
        public override bool isEqual(PeObject peobj)
        {
            // The cast makes the call bind to isEqual(PeProjcs). Without it, the call would bind
            // back to an overload taking a wider type.
            return (peobj != null && peobj is PeProjcs
                            && isEqual((PeProjcs)peobj));
        }

        /// <summary>
        /// tests whether two objects are equal
        /// </summary>
        public bool isEqual(PeCoordsys coordsys)
        {
            // As above, the cast selects the PeProjcs overload.
            return coordsys != null && coordsys is PeProjcs
                    && isEqual((PeProjcs)coordsys);
        }

        /// <summary>
        /// tests whether two objects are equal
        /// </summary>
        public bool isEqual(PeProjcs projcs)
        {
            return projcs != null && isEqualNoName(projcs) &&
                    PeString.equals(this.getName(), projcs.getName());
        }

        /// <summary>
        /// tests whether two objects are equal
        /// </summary>
        public bool isEqualNoName(PeProjcs projcs)
        {
            // Authority and metadata are never compared here, and the name is ignored.
            if (projcs != null)
            {
                // Two null parameter arrays count as equal. A slot filled on one side only makes
                // the systems differ.
                if ((mParameters != null && projcs.mParameters == null) ||
                        (mParameters == null && projcs.mParameters != null))
                {
                    return false;
                }
                if (mParameters != null)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if ((mParameters[i] != null &&
                                projcs.mParameters[i] == null) ||
                            (mParameters[i] == null &&
                                projcs.mParameters[i] != null))
                        {
                            return false;

                        }
                        if (mParameters[i] != null &&
                                !mParameters[i].isEqual(projcs.mParameters[i]))
                        {
                                return (false);
                        }
                    }
                }
                // mGeogcs, mProjection and mLinunit are dereferenced on this object without a null
                // check.
                return (mGeogcs.isEqual(projcs.mGeogcs) &&
                        mProjection.isEqual(projcs.mProjection) &&
                        mLinunit.isEqual(projcs.mLinunit));
            }
            return (false);
        }

        /// <summary>
        /// convert a ProjectedCoordinateSystem object into a string 
        /// </summary>
        public override string toString()
        {
            return toString(0);
        }

        /// <summary>
        /// convert a ProjectedCoordinateSystem object into a string 
        /// </summary>
        /// <param name="mode">flags selecting what the string holds</param>
        /// <returns>
        /// the string form of the projected coordinate system
        /// </returns>
        public override string toString(int mode)
        {
            PeAuthority auth = null;
            int m = mode;
            // Bit 2 leaves the mode unchanged, so nested parts also write their own authorities.
            if ((m & 2) != 0)
            {
                auth = getAuth();
            }
            else if ((m & 1) != 0)
            {
                auth = getAuth();
                // With bit 1 only, the authority is still written for this object. Bits 0 and 1
                // are then cleared (-4 keeps every other bit) before the mode goes to nested
                // parts, so nested parts get no authority flags. Mode 5 becomes 4.
                m &= -4;
            }

            // A null name concatenates as empty text.
            string s = "PROJCS" + "[\""
                                    + getName() + "\"," +
                                    mGeogcs.toString(m) + ","
                                    + mProjection.toString(m);
            if (mParameters != null)
            {
                // Parameters are written in slot order, not in the order they were read, so
                // parsing and then writing can reorder them.
                for (int i = 0; i < 16; i++)
                {
                    if (mParameters[i] != null)
                    {
                        s = s + "," + mParameters[i].toString(m);
                    }
                }
            }
            s = s + "," + mLinunit.toString(m);
            // This test reads mode, not m. Clearing the low two bits never touches bit 16384, so
            // both give the same answer.
            if (mMetadata != null &&
                        (mode & 16384) == 0)
            {
                s = s + "," + mMetadata.toString(m);
            }
            if (auth != null)
            {
                s = s + "," + auth.toString(m);
            }
            s += "]";
            return s;
        }

        /// <summary>
        /// Retrieves the authority object (if any) for this object.
        /// </summary>
        /// <returns>
        /// Returns the authority object pointer on success, or NULL 
        /// if the function fails.  If a non-null pointer is returned,
        /// it points to the actual authority object, not a copy; the
        /// caller should not Delete this member.
        /// </returns>
        public override PeAuthority getAuth()
        {
            if (mAuthority != null)
            {
                return (mAuthority);
            }
            // The authority is built lazily from the header code and cached, and only codes above
            // 0 produce one. If building fails, null is returned and the next call tries again.
            if (mHdr.getCode() > 0)
            {
                try
                {
                    mAuthority = new PeAuthority(mHdr);
                }
                catch (PeProjectionException)
                {
                    mAuthority = null;
                }
                return (mAuthority);
            }
            return (null);
        }

        /// <summary>
        /// Installs an authority object for a ProjectedCoordinateSystem
        /// </summary>
        /// <param name="authority">the authority object to install</param>
        public override void setAuth(PeAuthority authority)
        {
            // The previous authority is deleted and the new one is owned from here on. Passing
            // null clears it, after which getAuth() may rebuild one from the header code.
            if (mAuthority != null)
            {
                mAuthority.Delete();
            }
            mAuthority = authority;
        }

        /// <summary>
        /// Retrieves a pointer to the geogcs object for a 
        /// ProjectedCoordinateSystem object 
        /// </summary>
        /// <returns>
        /// Returns the geogcs object pointer on success, or NULL
        /// if the function fails.  If a non-null pointer is returned, it 
        /// points to the actual geogcs  object, not a copy; the 
        /// caller should not Delete this member.
        /// </returns>
        public PeGeogcs getGeogcs()
        {
            return (mGeogcs);
        }

        /// <summary>
        /// retrieves a pointer to the Projection object for a 
        /// ProjectedCoordinateSystem object 
        /// </summary>
        /// <returns>
        /// Returns the projection object pointer on success, or NULL 
        /// if the function fails.  If a non-null pointer is returned,
        /// it points to the actual projection object, not a copy; the
        /// caller should not Delete this member.
        /// </returns>
        public PeProjection getProjection()
        {
            return (mProjection);
        }

        /// <summary>
        /// Retrieves a pointer to the parameters object for a Projection object. 
        /// </summary>
        /// <returns>
        /// Returns the parameters object pointer on success, or NULL 
        /// if the function fails.  
        /// </returns>
        public PeParameter[] getParameters()
        {
            // The live array is returned. Changing it does not update constants already computed
            // by loadConstants().
            return (mParameters);
        }

        /// <summary>
        /// Retrieves a pointer to the linunit object for a ProjectedCoordinateSystem.
        /// </summary>
        /// <returns>
        /// Returns the linunit object pointer on success, or NULL 
        /// if the function fails.  If a non-null pointer is returned,
        /// it points to the actual ProjectedCoordinateSystem linunit object, 
        /// not a copy; the caller should not Delete this member.  .
        /// </returns>
        public PeLinunit getUnit()
        {
            return mLinunit;
        }

        /// <summary>
        /// Retrieves a non-authority metadata object for a 
        /// ProjectedCoordinateSystem object.
        /// </summary>
        public override PeMetadata getMetadata()
        {
            return mMetadata;
        }

        /// <summary>
        /// Installs the provided non-authority metadata object in a 
        /// ProjectedCoordinateSystem object.
        /// </summary>
        public override void setMetadata(PeMetadata metadata)
        {
            // The previous metadata is deleted and the new object is owned from here on.
            if (mMetadata != null)
            {
                mMetadata.Delete();
            }
            mMetadata = metadata;
        }

        /// <summary>
        /// Create a new projected coordinate system as a copy of 
        /// an existing object with the supplied linear and/or angular 
        /// units
        /// </summary>
        /// <returns>
        /// The function returns a pointer to a new copy of the projected
        /// coordinate system, or a null pointer on failure
        /// </returns>
        public PeProjcs cloneAlterUnits(PeLinunit linunit, 
                                                PeAngunit angunit)
        {
            int ii, j;
            bool linChanged = false;
            bool angChanged = false;
            double cur, newfact, val;
            double angFact = 1.0;
            double linFact = 1.0;
            string name, gcsName;
            PeAngunit au;
            PeLinunit lu;
            PeDatum datum;
            PePrimem primem;
            PeGeogcs ggeo, pgeo;
            PeProjcs projcs = null;
            PeProjection pproj;
            PeParameter[] pparms;
            // linIndex holds the two linear slots and angIndex the ten angular slots. Every other
            // slot is copied unchanged.
            int numLinParms = 2;
            int[] linIndex = { 0, 1 };
            int numAngParms = 10;
            int[] angIndex = { 2, 6, 8, 3, 9, 4, 10, 11, 7, 14 };

            try
            {
                if (linunit == null && angunit == null)
                {
                    /* no new parameters required */
                    projcs = (PeProjcs)clone();
                }
                else
                {
                    if (linunit != null)
                    {
                        cur = mLinunit.getUnitFactor();
                        newfact = linunit.getUnitFactor();

                        // Factors that compare equal under PE_EQ leave the flag false, so values
                        // stay as they are.
                        if (!PeMacros.PE_EQ(cur, newfact))
                        {
                            linChanged = true;
                            // Values convert by cur / newfact: with cur 1.0 and newfact 0.5, a
                            // value of 100 becomes 200.
                            linFact = cur / newfact;
                        }
                    }
                    if (angunit != null)
                    {
                        cur = mGeogcs.getUnit().getUnitFactor();
                        newfact = angunit.getUnitFactor();

                        if (!PeMacros.PE_EQ(cur, newfact))
                        {
                            angChanged = true;
                            angFact = cur / newfact;
                        }
                    }

                    // A copy built through the constructor starts from a fresh header, so
                    // authority, metadata and header code are not carried over. The unchanged path
                    // keeps them through clone().
                    if (linChanged || angChanged)
                    {
                        name = getName();
                        pproj = (PeProjection)mProjection.clone();
                        // Parameters are cloned before the listed slots are rescaled, so this
                        // object is never modified.
                        pparms = new PeParameter[mParameters.Length];
                        for (ii = 0; ii < pparms.Length; ii++)
                        {
                            pparms[ii] = (mParameters[ii] == null) ? null
                                : (PeParameter)mParameters[ii].clone();
                        }

                        if (angChanged)
                        {
                            for (ii = 0; ii < numAngParms; ii++)
                            {
                                j = angIndex[ii];
                                if (mParameters[j] != null)
                                {
                                    val = mParameters[j].getValue()
                                                                    * angFact;
                                    pparms[j].setValue(val);
                                }
                            }
                            /* copy and fix the geogcs */
                            ggeo = mGeogcs;
                            // The geogcs is rebuilt around the new angular unit, keeping its name
                            // and using clones of its datum and prime meridian.
                            gcsName = ggeo.getName();
                            datum = (PeDatum)ggeo.getDatum().clone();
                            primem = (PePrimem)ggeo.getPrimem().clone();
                            au = (PeAngunit)angunit.clone();
                            pgeo = new PeGeogcs(gcsName, datum, primem, au);
                        }
                        else
                        {
                            pgeo = (PeGeogcs)mGeogcs.clone();
                        }
                        /* modify projected cs */
                        if (linChanged)
                        {
                            for (ii = 0; ii < numLinParms; ii++)
                            {
                                j = linIndex[ii];
                                if (mParameters[j] != null)
                                {
                                    val = mParameters[j].getValue()
                                                                    * linFact;
                                    pparms[j].setValue(val);
                                }
                            }
                            lu = (PeLinunit)linunit.clone();
                            projcs = new PeProjcs(name, pgeo, pproj, 
                                                        pparms, lu);
                        }
                        else
                        {
                            lu = (PeLinunit)mLinunit.clone();
                            projcs = new PeProjcs(name, pgeo, pproj, 
                                                        pparms, lu);
                        }
                    }
                    else
                    {
                        /* no new parameters required */
                        projcs = (PeProjcs)clone();
                    }
                }
            }
            catch (PeProjectionException)
            {
                // Any PeProjectionException, including one from the constructor, yields null.
                projcs = null;
            }
            return projcs;
        }

        /// <summary>
        /// returns an array of doubles containing the parameters 
        /// of the projected coordinate system in its geographic 
        /// units.  Missing parameters are translated into 
        /// default values.  
        /// </summary>
        /// <param name="parm">array that receives the parameters</param>
        internal void getParmArray(double[] parm)
        {
            int ii;
            double angFact = getGeogcs().getUnit().getUnitFactor();
            double linFact = getUnit().getUnitFactor();

            // parm must have at least 16 entries, and mParameters must hold at least 16 slots.
            for (ii = 0; ii < 16; ii++)
            {
                if (mParameters[ii] != null)
                {
                    parm[ii] = mParameters[ii].getValue();
                }
                else
                {
                    parm[ii] = 0.0;
                }
            }
            // Angular slots are multiplied by the angular unit factor and slots 0 and 1, and slot 15
            // when it holds a height, by the linear factor, so callees receive base units. Missing
            // slots were set to 0 above and stay 0 after scaling.
            parm[6] *= angFact;
            parm[2] *= angFact;
            parm[3] *= angFact;
            parm[8] *= angFact;
            parm[4] *= angFact;
            parm[9] *= angFact;
            parm[10] *= angFact;
            parm[11] *= angFact;
            parm[7] *= angFact;
            parm[14] *= angFact;
            parm[0] *= linFact;
            parm[1] *= linFact;
            if (mParameters[15]
                                        != null
                && mParameters[15]
                                    .getCode()
                    == 100005)
            {
                parm[15] *= linFact ;
            }
            // Defaults are set after scaling, so 1.0 is never multiplied by a unit factor.
            if (mParameters[5] == null)
            {
                parm[5] = 1.0;
            }
            // When slot 4 is absent it copies the already scaled slot 3. Slot 3 copies slot 4 only
            // when slot 3 is absent and slot 4 present, so both end in the same units. When both
            // are absent, both stay 0.
            if (mParameters[4] == null)
            {
                parm[4] = parm[3];
            }
            if (mParameters[3] == null && mParameters[4] != null)
            {
                parm[3] = parm[4];
            }
            if (mParameters[12] == null)
            {
                parm[12] = 1.0;
            }
            if (mParameters[13] == null)
            {
                parm[13] = 1.0;
            }
        }

        /// <summary>
        /// this function may be called to generate the geographic domain
        /// horizon for the projected coordinate system
        /// </summary>
        /// <returns>
        /// the horizons in geographic units, or null if the projection
        /// has no horizon function
        /// </returns>
        public PeHorizon[] horizonGcsGenerate()
        {
            PeGeogcs ggeo;
            PeDatum datum;
            PeSpheroid sph;
            PeAngunit au;
            PeLinunit lu;
            PeHorizonFunction horfunc;
            PeHorizon[] horizon = null;
            double angFact;
            double linFact;
            double[] sphRadFlat = new double[2];
            double[] parm = new double[16];

            ggeo = getGeogcs();
            datum = ggeo.getDatum();
            sph = datum.getSpheroid();
            au = ggeo.getUnit();
            lu = getUnit();
            angFact = au.getUnitFactor();
            linFact = lu.getUnitFactor();
            sphRadFlat[0] = sph.getAxis();
            sphRadFlat[1] = sph.getFlattening();
            // This turns the flattening f into the squared eccentricity f(2 - f), and the horizon
            // function receives that value, not f. With f 0.01 the value becomes 0.01 * 1.99 =
            // 0.0199.
            sphRadFlat[1] = sphRadFlat[1]*(2-sphRadFlat[1]);

            // When the projection has no horizon function, null is returned before any parameters
            // are gathered.
            horfunc = mProjection.getHorizonGcs();
            if (horfunc == null)
            {
                return null;
            }

            getParmArray(parm);
            horizon = horfunc(sphRadFlat, parm);
            if (horizon != null)
            {
                // The number of horizons is read from horizon[0].nump, and each horizon's size
                // gives its point count.
                for (int ii=0; ii< horizon[0].nump; ii++)
                {
                    for (int jj=0; jj< horizon[ii].size; jj++)
                    {
                        // Dividing by angFact returns coordinates to this system's angular unit:
                        // with angFact 0.5, 1.0 becomes 2.0.
                        horizon[ii].coord[jj,0] /= angFact;
                        horizon[ii].coord[jj,1] /= angFact;
                    }
                }
            }
            return horizon;
        }

        /// <summary>
        /// this function returns the Projected Coordinate boundary
        /// horizons of the projected coordinate system, in Projected
        /// units
        /// </summary>
        public PeHorizon[] horizonPcsGenerate()
        {
            PeGeogcs ggeo;
            PeDatum datum;
            PeSpheroid sph;
            PeAngunit au;
            PeLinunit lu;
            PeHorizonFunction horfunc;
            PeHorizon[] horizon = null;
            double angFact;
            double linFact;
            double[] sphRadFlat = new double[2];
            double[] parm = new double[16];

            ggeo = getGeogcs();
            datum = ggeo.getDatum();
            sph = datum.getSpheroid();
            au = ggeo.getUnit();
            lu = getUnit();
            angFact = au.getUnitFactor();
            linFact = lu.getUnitFactor();
            sphRadFlat[0] = sph.getAxis();
            sphRadFlat[1] = sph.getFlattening();
            sphRadFlat[1] = sphRadFlat[1]*(2-sphRadFlat[1]);

            horfunc = mProjection.getHorizonPcs();
            if (horfunc == null)
            {
                return null;
            }

            getParmArray(parm);
            horizon = horfunc(sphRadFlat, parm);
            if (horizon != null)
            {
                for (int ii=0; ii< horizon[0].nump; ii++)
                {
                    for (int jj=0; jj< horizon[ii].size; jj++)
                    {
                        // The false easting and northing in parm[0] and parm[1] are already in
                        // base linear units after getParmArray, so they are added before dividing
                        // by linFact. With x 1000, parm[0] 500 and linFact 0.5, the result is
                        // (1000 + 500) / 0.5 = 3000.
                        horizon[ii].coord[jj,0] += parm[0];
                        horizon[ii].coord[jj,1] += parm[1];
                        horizon[ii].coord[jj,0] /= linFact;
                        horizon[ii].coord[jj,1] /= linFact;
                    }
                }
            }
            return horizon;
        }

        /// <summary>
        /// This function returns the geographic boundary of the projected 
        /// coordinate system
        /// </summary>
        public PeHorizon[] horizonGcsRasterGenerate()
        {
            PeGeogcs ggeo;
            PeDatum datum;
            PeSpheroid sph;
            PeAngunit au;
            PeLinunit lu;
            PeHorizonFunction horfunc;
            PeHorizon[] horizon = null;
            double angFact;
            double linFact;
            double[] sphRadFlat = new double[2];
            double[] parm = new double[16];

            ggeo = getGeogcs();
            datum = ggeo.getDatum();
            sph = datum.getSpheroid();
            au = ggeo.getUnit();
            lu = getUnit();
            angFact = au.getUnitFactor();
            linFact = lu.getUnitFactor();
            sphRadFlat[0] = sph.getAxis();
            sphRadFlat[1] = sph.getFlattening();
            sphRadFlat[1] = sphRadFlat[1]*(2-sphRadFlat[1]);

            horfunc = mProjection.getHorizonGcsRaster();
            if (horfunc == null)
            {
                return null;
            }

            getParmArray(parm);
            horizon = horfunc(sphRadFlat, parm);
            if (horizon != null)
            {
                for (int ii=0; ii< horizon[0].nump; ii++)
                {
                    for (int jj=0; jj< horizon[ii].size; jj++)
                    {
                        // As in horizonGcsGenerate, results come back in this system's angular
                        // unit.
                        horizon[ii].coord[jj,0] /= angFact;
                        horizon[ii].coord[jj,1] /= angFact;
                    }
                }
            }
            return horizon;
        }

        /// <summary>
        /// This function returns the Projected Coordinate boundary
        /// horizons of the projected coordinate system, in Projected
        /// units
        /// </summary>
        public PeHorizon[] horizonPcsRasterGenerate()
        {
            PeGeogcs ggeo;
            PeDatum datum;
            PeSpheroid sph;
            PeAngunit au;
            PeLinunit lu;
            PeHorizonFunction horfunc;
            PeHorizon[] horizon = null;
            double angFact;
            double linFact;
            double[] sphRadFlat = new double[2];
            double[] parm = new double[16];

            ggeo = getGeogcs();
            datum = ggeo.getDatum();
            sph = datum.getSpheroid();
            au = ggeo.getUnit();
            lu = getUnit();
            angFact = au.getUnitFactor();
            linFact = lu.getUnitFactor();
            sphRadFlat[0] = sph.getAxis();
            sphRadFlat[1] = sph.getFlattening();
            sphRadFlat[1] = sphRadFlat[1]*(2-sphRadFlat[1]);

            horfunc = mProjection.getHorizonPcsRaster();
            if (horfunc == null)
            {
                return null;
            }

            getParmArray(parm);
            horizon = horfunc(sphRadFlat, parm);
            if (horizon != null)
            {
                for (int ii=0; ii< horizon[0].nump; ii++)
                {
                    for (int jj=0; jj< horizon[ii].size; jj++)
                    {
                        // No false easting or northing is added here, unlike horizonPcsGenerate;
                        // values are only divided into the linear unit.
                        horizon[ii].coord[jj,0] /= linFact;
                        horizon[ii].coord[jj,1] /= linFact;
                    }
                }
            }
            return horizon;
        }

        /// <summary>
        /// Initializes constants necessary for forward and backward 
        /// projections.  The PCS must have a valid projection, datum,
        /// spheroid, and linear and angular units.
        /// </summary>
        /// <returns>
        /// returns true on success, or false on failure.
        /// </returns>
        public bool loadConstants() 
        {
            bool ret = false;
            // Existing constants are freed first, so a failed reload never leaves old ones in
            // place.
            unloadConstants();
            PePCSConstFunction cFunc = mProjection.getPCSConstFunc();
            if (cFunc != null)
            {
                PeDatum datum = mGeogcs.getDatum();
                PeSpheroid sph = datum.getSpheroid();
                PeAngunit au = mGeogcs.getUnit();
                PeLinunit lu = mLinunit;
                au.getUnitFactor();
                lu.getUnitFactor();

                /* Using the parameters stored in a peProjectedCS object,
                   compute all constants needed for the forward projection
                   and store them in the peProjectedCS itself */
                double[] sphRadFlat = new double[3];
                // Element 1 ends as f(2 - f), as in the horizon methods; element 2 stays 0.0.
                sphRadFlat[0] = sph.getAxis();
                sphRadFlat[1] = sph.getFlattening();
                sphRadFlat[1] = sphRadFlat[1]*(2-sphRadFlat[1]);
                // getParmArray writes 16 entries, so mParameters must hold at least 16 slots.
                double[] parm = new double[mParameters.Length];
                getParmArray(parm);
                mPCSconstants = cFunc(sphRadFlat, parm);
                if (mPCSconstants != null)
                {
                    // Status 1 means constants are loaded, -1 means the constant function returned
                    // null, and 2 means this projection needs none.
                    mConstStatus = 1;
                    ret = true;
                }
                else
                {
                    /* Flag for error */
                    mConstStatus = -1;
                    ret = false;
                }
            }
            else
            {
                /* No projection constants needed for this projection */
                mConstStatus = 2;
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// unload the projected coordinate system constants
        /// </summary>
        public void unloadConstants()
        {
            // Status returns to 0 only when constants were held. After status 2 or -1 it is left
            // unchanged.
            if (mPCSconstants != null)
            {
                mPCSconstants.Delete();
                mPCSconstants = null;
                mConstStatus = 0;
            }
        }

        /// <summary>
        /// get constant status
        /// </summary>
        public int getConstStatus()
        {
            return mConstStatus;
        }

        /// <summary>
        /// get PCS constants
        /// </summary>
        internal PeConstants getPCSConstants()
        {
            return mPCSconstants;
        }

        /// <summary>
        /// parse PCS from a token list
        /// </summary>
        /// <remarks>
        /// a projected coordinate system has the form:
        /// <tag>"PROJCS"</tag>
        /// </remarks>
        /// <param name="tl">the token list</param>
        /// <param name="start">index of the keyword token</param>
        /// <returns>index of the first token after this keyword</returns>
        internal int parse(PeTokenList tl, int start)
        {
            PeAuthority authority = null;
            PeMetadata meta = null;
            PeGeogcs gcs = null;
            PeProjection projection = null;
            PeLinunit lunit = null;
            PeParameter[] parameters;
            int sz;      /* size of list */
            string name = null;
            int p, level;
            int q, ei, next;

            /* verify that the token list is big enough */
            if (start >= tl.getSize())
            {
                throw new PeProjectionException("PeProjcs.parse()",
                                462,
                                    PeConvert.itoa(start));
            }

            parameters = new PeParameter[16];
            for (p = 0; p < 16; p++)
            {
                parameters[p] = null;
            }

            level = tl.getLevel(start);
            // The keyword spans every following token at a deeper level. ei is the first token
            // back at this level or above, and it is returned so the caller resumes there.
            for (p = start+1; p < tl.getSize(); p++)
            {
                if (tl.getLevel(p) <= level)
                {
                    break;
                }
            }
            ei = p;
            sz = ei - start;

            // A size below 2 means the keyword has no name token.
            if (sz < 2) 
            {
                throw new PeProjectionException("PeProjcs.parse()",
                       459);
            }

            if (!PeString.equals(tl.getString(start),
                            "projcs")) 
            {
                throw new PeProjectionException("PeProjcs.parse()",
                       466,
                               "projcs");
            }

            start++;	/* Skip keyword */

            // The name must be a direct child of the keyword.
            if (tl.getLevel(start) > (level + 1)) 
            {
                throw new PeProjectionException("PeProjcs.parse()",
                       465);
            }

            name = tl.getString(start);	/* Grab name */
            start++;

            for (p = start; p < ei; p = next) 
            {
                if (tl.getLevel(p) < level+1)
                {
                     throw new PeProjectionException("PeProjcs.parse()",
                       460);
                }

                // Each child parser returns the index after its own subtree, which becomes next.
                if (PeString.equals(tl.getString(p),
                        "authority")) 
                {
					if (authority != null) 
					{
						throw new PeProjectionException("PeProjcs.parse()",
							403);
					}
					authority = new PeAuthority();
					next = authority.parse(tl, p);
                }
                else if (PeString.equals(tl.getString(p),
                         "metadata")) 
                {
                    if (meta != null) 
                    {
                        throw new PeProjectionException("PeProjcs.parse()",
                                472);
                    }
                    meta = new PeMetadata();
                    next = meta.parse(tl, p);
                }
                else if (PeString.equals(tl.getString(p),
                              "geogcs")) 
                {
                    if (gcs != null) 
                    {
                        throw new PeProjectionException("PeProjcs.parse()",
                                406);
                    }
                    gcs = new PeGeogcs();
                    next = gcs.parse(tl, p);
                } 
                else if (PeString.equals(tl.getString(p),
                        "projection")) 
                {
                    if (projection != null) 
                    {
                        throw new PeProjectionException("PeProjcs.parse()",
                                414);
                    }
                    projection = new PeProjection();
                    next = projection.parse(tl, p);
                } 
                else if (PeString.equals(tl.getString(p), 
                               "unit") ||
                       PeString.equals(tl.getString(p), 
                               "linunit")) 
                {
                    // "unit" and "linunit" fill the same member, so giving both counts as a
                    // duplicate.
                    if (lunit != null) 
                    {
                        throw new PeProjectionException("PeProjcs.parse()",
                                416);
                    }
                    lunit = new PeLinunit();
                    next = lunit.parse(tl, p);
                } 
                else if (PeString.equals(tl.getString(p),
                        "parameter")) 
                {
                    PeParameter xparm = new PeParameter();
                    next = xparm.parse(tl, p);
                    string parmname = xparm.getName();
                    PeParmListEntry parmentry
                        = PeParmList.getEntry(parmname);
                    // A parameter name must be found in PeParmList, and its entry must have bit 2
                    // of mType set.
                    if (parmentry == null) 
                    {
                        throw new PeProjectionException(
                                "PeProjcs.parse()",
                                423);
                    }
                    if ((parmentry.mType & 2) == 0) 
                    {
                        throw new PeProjectionException(
                                "PeProjcs.parse()",
                                424);
                    }
                    // The slot comes from the list entry, not from the text order. A second
                    // parameter landing in the same slot is rejected.
                    int ix = parmentry.mIndex;
                    if (parameters[ix] != null) 
                    {
                        throw new PeProjectionException(
                               "PeProjcs.parse()",
                                411, 
                                     parmname);
                    }
                    parameters[ix] = xparm;
                } 
                else 
                {
                    /* Skip over unrecognized keywords... but only those
                       at an appropriate level of recursion (i.e. those that
                       are children of the current keyword) */ 
                    for (q = p+1; q < ei; q++) 
                    {
                        if (tl.getLevel(q) <= tl.getLevel(p)) 
                        {
                            break;
                        }
                    }
                    next = q;
                }
            }

            // GEOGCS, PROJECTION and a linear unit are required; authority, metadata and
            // parameters are optional. Nothing on this object changes until every check has
            // passed, so a throw leaves it as init() set it.
            if (gcs == null) 
            {
                throw new PeProjectionException("PeProjcs.parse()",
                        433);
            }
            if (projection == null) 
            {
                throw new PeProjectionException("PeProjcs.parse()",
                        441);
            }
            if (lunit == null) 
            {
                throw new PeProjectionException("PeProjcs.parse()",
                        446);
            }

            /* Everything is OK, so put it all together */
            mHdr.setName(PeSynonym.lookup(name, 
                                        PeProjcsSyns.getList()));
            // Status 2 marks a parsed system; the argument constructor sets 1.
            mHdr.setStatus(2);
            mAuthority = authority;
            mMetadata = meta;
            mGeogcs = gcs;
            mProjection = projection;
            mLinunit = lunit;
            mParameters = parameters;
            return ei;
        }
    }
}
