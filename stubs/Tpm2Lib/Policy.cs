// Stand-in for the Microsoft.TSS (Tpm2Lib) sessions and policy trees: policy digests are computed as the
// TPM 2.0 spec defines them (PolicyCommandCode, PolicyOR, PolicySecret, PolicyAuthValue), both offline
// (PolicyTree.GetPolicyDigest) and on a session (AuthSession.RunPolicy).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tpm2Lib
{
    public abstract class SessionBase { }

    /// <summary>A plain password session (empty password).</summary>
    public class Pwap : SessionBase { }

    public static class Auth
    {
        /// <summary>The default password session.</summary>
        public static SessionBase Session => new Pwap();
    }

    public class AuthSession : SessionBase
    {
        internal AuthSession(TpmHandle handle, TpmAlgId hashAlg)
        {
            Handle = handle;
            HashAlg = hashAlg;
            PolicyDigest = new byte[CryptoLib.DigestSize(hashAlg)];
        }

        public TpmHandle Handle { get; }

        internal TpmAlgId HashAlg { get; }

        internal byte[] PolicyDigest { get; set; }

        internal TpmCc? CommandCode { get; set; }

        public static implicit operator TpmHandle(AuthSession s) => s.Handle;

        /// <summary>Runs the policy on this session; for an OR tree only the branch named branchId.</summary>
        public void RunPolicy(Tpm2 tpm, PolicyTree policyTree, string branchId = null)
        {
            policyTree.Root.Execute(tpm, this, branchId);
        }
    }

    public abstract class PolicyAce
    {
        public string BranchId { get; set; }

        /// <summary>The next assertion of a chain (a branch of an OR).</summary>
        internal PolicyAce Next { get; set; }

        internal abstract byte[] Extend(TpmAlgId alg, byte[] digest);

        internal abstract void Run(Tpm2 tpm, AuthSession session, string branchId);

        internal byte[] ChainDigest(TpmAlgId alg, byte[] digest)
        {
            for (var ace = this; ace != null; ace = ace.Next) digest = ace.Extend(alg, digest);
            return digest;
        }

        internal void Execute(Tpm2 tpm, AuthSession session, string branchId)
        {
            for (var ace = this; ace != null; ace = ace.Next) ace.Run(tpm, session, branchId);
        }

        internal bool HasBranch(string id)
        {
            for (var ace = this; ace != null; ace = ace.Next) if (ace.BranchId == id) return true;
            return false;
        }

        internal static byte[] Cc(TpmCc cc) => KDF.BigEndian((uint)cc);
    }

    public class TpmPolicyCommand : PolicyAce
    {
        private readonly TpmCc _cc;
        public TpmPolicyCommand(TpmCc commandCode, string branchId = "") { _cc = commandCode; BranchId = branchId; }
        internal override byte[] Extend(TpmAlgId alg, byte[] d) => CryptoLib.HashData(alg, d, Cc(TpmCc.PolicyCommandCode), KDF.BigEndian((uint)_cc));
        internal override void Run(Tpm2 tpm, AuthSession s, string branchId) => tpm.PolicyCommandCode(s, _cc);
    }

    public class TpmPolicyPassword : PolicyAce
    {
        internal override byte[] Extend(TpmAlgId alg, byte[] d) => CryptoLib.HashData(alg, d, Cc(TpmCc.PolicyAuthValue));
        internal override void Run(Tpm2 tpm, AuthSession s, string branchId) => tpm.PolicyAuthValue(s);
    }

    public class TpmPolicySecret : PolicyAce
    {
        private readonly TpmHandle _authObject;
        public TpmPolicySecret(TpmHandle authObject, string branchId = "") { _authObject = authObject; BranchId = branchId; }
        public TpmPolicySecret(TpmRh authObject, string branchId = "") : this(new TpmHandle((uint)authObject), branchId) { }
        internal override byte[] Extend(TpmAlgId alg, byte[] d) =>
            CryptoLib.HashData(alg, CryptoLib.HashData(alg, d, Cc(TpmCc.PolicySecret), KDF.BigEndian(_authObject.handle)));
        internal override void Run(Tpm2 tpm, AuthSession s, string branchId) => tpm.PolicySecret(_authObject, s);
    }

    public class TpmPolicyOr : PolicyAce
    {
        private readonly List<PolicyAce> _branches = new List<PolicyAce>();

        public void AddPolicyBranch(PolicyAce branch) => _branches.Add(branch);

        internal void AddChain(PolicyAce[] chain) => _branches.Add(Link(chain));

        internal static PolicyAce Link(PolicyAce[] chain)
        {
            for (int i = 0; i + 1 < chain.Length; i++) chain[i].Next = chain[i + 1];
            return chain[0];
        }

        private Tpm2bDigest[] BranchDigests(TpmAlgId alg) =>
            _branches.Select(b => new Tpm2bDigest(b.ChainDigest(alg, new byte[CryptoLib.DigestSize(alg)]))).ToArray();

        internal override byte[] Extend(TpmAlgId alg, byte[] d) =>
            CryptoLib.HashData(alg, new byte[CryptoLib.DigestSize(alg)], Cc(TpmCc.PolicyOR), Globs.Concatenate(BranchDigests(alg).Select(b => b.buffer).ToArray()));

        internal override void Run(Tpm2 tpm, AuthSession s, string branchId)
        {
            var branch = _branches.FirstOrDefault(b => b.HasBranch(branchId)) ?? throw new ArgumentException("No policy branch " + branchId);
            branch.Execute(tpm, s, branchId);
            tpm.PolicyOR(s.Handle, BranchDigests(s.HashAlg));
        }
    }

    public class PolicyTree
    {
        private readonly TpmAlgId _alg;

        public PolicyTree(TpmAlgId hashAlg) { _alg = hashAlg; }

        internal PolicyAce Root { get; private set; }

        public void SetPolicyRoot(PolicyAce root) => Root = root;

        /// <summary>One chain is the policy itself; several chains are ORed together.</summary>
        public void CreateNormalizedPolicy(PolicyAce[][] chains)
        {
            if (chains.Length == 1)
            {
                Root = TpmPolicyOr.Link(chains[0]);
                return;
            }
            var or = new TpmPolicyOr();
            foreach (var chain in chains) or.AddChain(chain);
            Root = or;
        }

        public byte[] GetPolicyDigest() => Root.ChainDigest(_alg, new byte[CryptoLib.DigestSize(_alg)]);
    }
}
