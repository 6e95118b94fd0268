// Stand-in declaration of the native engine's types: C++ standard library containers and helpers (std), opaque, for the Module1 helpers.

namespace std
{
    public unsafe partial struct BoxPrimitiveDeleter { }
    public unsafe partial struct BoxPrimitiveDeleterPair { }
    public unsafe partial struct BoxPrimitiveHolder { }
    public unsafe partial struct BoxPrimitivePtr { }
    public unsafe partial struct BoxPrimitivePtrPair { }
    public unsafe partial struct BoxPrimitiveStorage { }
    public unsafe partial struct ColorMeshPair { }
    public unsafe partial struct ColorTriangleAllocator { }
    public unsafe partial struct ColorTriangleCompressedPair { }
    public unsafe partial struct ColorTriangleIterator { }
    public unsafe partial struct ColorTriangleSpan { }
    public unsafe partial struct ColorTriangleVector { }
    public unsafe partial struct ColorTriangleVectorPair { }
    public unsafe partial struct ColorVertexAllocator { }
    public unsafe partial struct ColorVertexPair { }
    public unsafe partial struct ColorVertexVector { }
    public unsafe partial struct EventBucket { }
    public unsafe partial struct EventHashTable { }
    public unsafe partial struct EventListNode { }
    public unsafe partial struct EventNodeAllocator { }
    public unsafe partial struct EventNodeAllocatorPair { }
    public unsafe partial struct EventNodeHolder { }
    public unsafe partial struct FirstPtrBase { }
    public unsafe partial struct FirstSharedPtr { }
    public unsafe partial struct Function { }
    public unsafe partial struct FunctionBase { }
    public unsafe partial struct FunctionImpl { }
    public unsafe partial struct HashTraits { }
    public unsafe partial struct IndexAllocator { }
    public unsafe partial struct IndexPair { }
    public unsafe partial struct IndexVector { }
    public unsafe partial struct InsertResult { }
    public unsafe partial struct IteratorBackout { }
    public unsafe partial struct LinePair { }
    public unsafe partial struct LinePairVector { }
    public unsafe partial struct ListContainer { }
    public unsafe partial struct ListIterator { }
    public unsafe partial struct ListIteratorVectorPair { }
    public unsafe partial struct ListNode { }
    public unsafe partial struct ListNodeIterator { }
    public unsafe partial struct ListVal { }
    public unsafe partial struct NodeAllocator { }
    public unsafe partial struct NodeAllocatorPair { }
    public unsafe partial struct NodeGuard { }
    public unsafe partial struct NodePtrBase { }
    public unsafe partial struct NodeSharedPtr { }
    public unsafe partial struct SecondPtrBase { }
    public unsafe partial struct SecondSharedPtr { }
    public unsafe partial struct ShapeEventKeyTuple { }
    namespace ShapeEventList
    {
        public unsafe partial struct RangeEraser { }
    }
    public unsafe partial struct SketchEventKeyRef { }
    public unsafe partial struct SketchEventKeyTuple { }
    public unsafe partial struct SketchEventTypeHash { }
    public unsafe partial struct SketchPtrAllocator { }
    public unsafe partial struct SketchPtrBackout { }
    public unsafe partial struct SketchPtrVector
    {
        public unsafe partial struct ReallocationGuard { }
    }
    public unsafe partial struct SketchPtrVectorStorage { }
    public unsafe partial struct SketchPtrVectorVal { }
    public unsafe partial struct StringVal { }
    public unsafe partial struct TextureMeshPair { }
    public unsafe partial struct TextureTriangleAllocator { }
    public unsafe partial struct TextureTriangleCompressedPair { }
    public unsafe partial struct TextureTriangleIterator { }
    public unsafe partial struct TextureTriangleSpan { }
    public unsafe partial struct TextureTriangleVector { }
    public unsafe partial struct TextureTriangleVectorPair { }
    public unsafe partial struct TextureVertexAllocator { }
    public unsafe partial struct TextureVertexPair { }
    public unsafe partial struct TextureVertexVector { }
    public unsafe partial struct ThirdPtrBase { }
    public unsafe partial struct ThirdSharedPtr { }
    public unsafe partial struct WcharAllocator { }
    public unsafe partial struct Wstring { }
    public unsafe partial struct WstringCompressedPair { }
    public unsafe partial struct WstringVal
    {
        public unsafe partial struct _Bxty { }
    }
    /// <summary>
    /// Declares no values, unlike the MSVC standard library's std::any helper enum of this name,
    /// which names _Trivial, _Big and _Small; that enum is also backed by the pointer-sized
    /// uintptr_t, while this stub uses a 32-bit uint.
    /// </summary>
    public enum _Any_representation : uint { }
    public unsafe partial struct _Container_base0 { }
    public unsafe partial struct _Exact_args_t { }
    public unsafe partial struct _Fake_allocator { }
    public unsafe partial struct _Fake_proxy_ptr_impl { }
    public unsafe partial struct _Generic_error_category { }
    public unsafe partial struct _Iterator_base0 { }
    public unsafe partial struct _Iterator_base12 { }
    public unsafe partial struct _Lazy_locale { }
    public unsafe partial struct _Move_allocator_tag { }
    public unsafe partial struct _Nontrivial_dummy_type { }
    public unsafe partial struct _One_then_variadic_args_t { }
    public unsafe partial struct _Ref_count_base { }
    public unsafe partial struct _Stop_state { }
    public unsafe partial struct _System_error_category { }
    public unsafe partial struct _System_error_message { }
    public unsafe partial struct _Zero_then_variadic_args_t { }
    public unsafe partial struct aaa { }
    public unsafe partial struct aab { }
    public unsafe partial struct aad { }
    public unsafe partial struct aae { }
    public unsafe partial struct aah { }
    public unsafe partial struct aai { }
    public unsafe partial struct aam { }
    public unsafe partial struct aan
    {
        public unsafe partial struct _Bxty { }
    }
    public unsafe partial struct abb { }
    public unsafe partial struct abl { }
    public unsafe partial struct abm { }
    public unsafe partial struct abt { }
    public unsafe partial struct abu { }
    public unsafe partial struct abv { }
    public unsafe partial struct aca { }
    public unsafe partial struct acl { }
    public unsafe partial struct acm { }
    public unsafe partial struct acn { }
    public unsafe partial struct aco { }
    public unsafe partial struct acp { }
    public unsafe partial struct acq { }
    public unsafe partial struct acr { }
    public unsafe partial struct acs { }
    public unsafe partial struct acw
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct acx
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct acz
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct ada
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct adc
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct adh { }
    public unsafe partial struct adi { }
    public unsafe partial struct adj { }
    public unsafe partial struct adk { }
    public unsafe partial struct adl { }
    public unsafe partial struct adm { }
    public unsafe partial struct adn { }
    public unsafe partial struct adr { }
    public unsafe partial struct adt
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct adv
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct adw { }
    public unsafe partial struct adx { }
    public unsafe partial struct ady { }
    public unsafe partial struct adz { }
    public unsafe partial struct aea { }
    public unsafe partial struct aeb { }
    public unsafe partial struct aec { }
    public unsafe partial struct aed { }
    public unsafe partial struct aee { }
    public unsafe partial struct aef { }
    public unsafe partial struct aeg { }
    public unsafe partial struct aeh { }
    public unsafe partial struct aei { }
    public unsafe partial struct aej { }
    public unsafe partial struct aek { }
    public unsafe partial struct ael { }
    public unsafe partial struct aem { }
    public unsafe partial struct aen { }
    public unsafe partial struct aeo { }
    public unsafe partial struct aep { }
    public unsafe partial struct aeq { }
    public unsafe partial struct aer { }
    public unsafe partial struct aes { }
    public unsafe partial struct aet { }
    public unsafe partial struct aeu { }
    public unsafe partial struct aev { }
    public unsafe partial struct aew { }
    public unsafe partial struct aex { }
    public unsafe partial struct afa { }
    public unsafe partial struct afb { }
    public unsafe partial struct afe { }
    public unsafe partial struct afg { }
    public unsafe partial struct afh { }
    public unsafe partial struct afk { }
    public unsafe partial struct afl { }
    public unsafe partial struct afo { }
    public unsafe partial struct afp { }
    public unsafe partial struct afq { }
    public unsafe partial struct aft { }
    public unsafe partial struct afu { }
    public unsafe partial struct afv { }
    public unsafe partial struct afx { }
    public unsafe partial struct afy { }
    public unsafe partial struct afz { }
    public unsafe partial struct aga { }
    public unsafe partial struct agb { }
    public unsafe partial struct agc { }
    public unsafe partial struct agd { }
    public unsafe partial struct age { }
    public unsafe partial struct agg { }
    public unsafe partial struct agh { }
    public unsafe partial struct agi { }
    public unsafe partial struct agj { }
    public unsafe partial struct agt { }
    public unsafe partial struct ahm { }
    public unsafe partial struct ahn { }
    public unsafe partial struct ahp
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct ahq { }
    public unsafe partial struct ahr { }
    public unsafe partial struct ahs { }
    public unsafe partial struct aht { }
    public unsafe partial struct ahu { }
    public unsafe partial struct ahw { }
    public unsafe partial struct ahx { }
    public unsafe partial struct ahy { }
    public unsafe partial struct ahz { }
    public unsafe partial struct aib { }
    public unsafe partial struct aic { }
    public unsafe partial struct aid { }
    public unsafe partial struct aig { }
    public unsafe partial struct aij { }
    public unsafe partial struct aio { }
    public unsafe partial struct ait { }
    public unsafe partial struct aiu { }
    public unsafe partial struct aiv { }
    public unsafe partial struct aiw { }
    public unsafe partial struct aiy { }
    public unsafe partial struct aiz { }
    public unsafe partial struct aja { }
    public unsafe partial struct ajc { }
    public unsafe partial struct ajd { }
    public unsafe partial struct aje { }
    public unsafe partial struct ajg { }
    public unsafe partial struct ajh { }
    public unsafe partial struct aji { }
    public unsafe partial struct ajn { }
    public unsafe partial struct ajo { }
    public unsafe partial struct ajp { }
    public unsafe partial struct ajq { }
    public unsafe partial struct ajw { }
    public unsafe partial struct akc { }
    public unsafe partial struct akg { }
    public unsafe partial struct akh
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct akk { }
    public unsafe partial struct ako { }
    public unsafe partial struct akp { }
    public unsafe partial struct akq { }
    public unsafe partial struct akw { }
    public unsafe partial struct akx { }
    public unsafe partial struct akz { }
    public unsafe partial struct alb { }
    public unsafe partial struct ald { }
    public unsafe partial struct ale { }
    public unsafe partial struct alf { }
    public unsafe partial struct alg { }
    public unsafe partial struct alh { }
    public unsafe partial struct ali { }
    public unsafe partial struct all { }
    public unsafe partial struct aln { }
    public unsafe partial struct alp { }
    public unsafe partial struct alt { }
    public unsafe partial struct alw { }
    public unsafe partial struct alx { }
    public unsafe partial struct aly { }
    public unsafe partial struct alz { }
    public unsafe partial struct ama { }
    public unsafe partial struct amb { }
    public unsafe partial struct aml { }
    public unsafe partial struct amm { }
    public unsafe partial struct amn { }
    public unsafe partial struct amq { }
    public unsafe partial struct amt { }
    public unsafe partial struct amu { }
    public unsafe partial struct amv { }
    public unsafe partial struct amw { }
    public unsafe partial struct amx { }
    public unsafe partial struct amy { }
    public unsafe partial struct amz { }
    public unsafe partial struct ana { }
    public unsafe partial struct anb { }
    public unsafe partial struct anc { }
    public unsafe partial struct ane { }
    public unsafe partial struct anf { }
    public unsafe partial struct ang { }
    public unsafe partial struct ani { }
    public unsafe partial struct ank { }
    public unsafe partial struct anm { }
    public unsafe partial struct ano { }
    public unsafe partial struct anp { }
    public unsafe partial struct anq { }
    public unsafe partial struct ans { }
    public unsafe partial struct anu { }
    public unsafe partial struct anw { }
    public unsafe partial struct anx { }
    public unsafe partial struct any { }
    public unsafe partial struct anz { }
    public unsafe partial struct aoa { }
    public unsafe partial struct aob { }
    public unsafe partial struct aoc { }
    public unsafe partial struct aos { }
    public unsafe partial struct aqb { }
    public unsafe partial struct are { }
    public unsafe partial struct arh { }
    public unsafe partial struct arv { }
    namespace asm
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct ast { }
    public unsafe partial struct asv { }
    public unsafe partial struct asx { }
    public unsafe partial struct ata { }
    public unsafe partial struct atc { }
    public unsafe partial struct ati { }
    public unsafe partial struct ato { }
    public unsafe partial struct atp { }
    public unsafe partial struct atu { }
    public unsafe partial struct atw { }
    public unsafe partial struct atz { }
    public unsafe partial struct aub { }
    public unsafe partial struct auc { }
    public unsafe partial struct aug { }
    public unsafe partial struct auo { }
    public unsafe partial struct aur { }
    public unsafe partial struct auu { }
    public unsafe partial struct avg { }
    public unsafe partial struct avn { }
    public unsafe partial struct avq { }
    public unsafe partial struct avz { }
    public unsafe partial struct awb { }
    public unsafe partial struct awd { }
    public unsafe partial struct awf { }
    public unsafe partial struct bbz { }
    public unsafe partial struct bca { }
    public unsafe partial struct bcb { }
    public unsafe partial struct bcd { }
    public unsafe partial struct bce { }
    public unsafe partial struct bch { }
    public unsafe partial struct bci { }
    public unsafe partial struct bcj { }
    public unsafe partial struct bck { }
    public unsafe partial struct bcl { }
    public unsafe partial struct bcr { }
    public unsafe partial struct bcu { }
    public unsafe partial struct bcv { }
    public unsafe partial struct bcw { }
    public unsafe partial struct bda { }
    public unsafe partial struct bdb { }
    public unsafe partial struct bdc { }
    public unsafe partial struct bdl { }
    public unsafe partial struct bdn { }
    public unsafe partial struct bdq { }
    public unsafe partial struct bdr { }
    public unsafe partial struct bds { }
    public unsafe partial struct bdu { }
    public unsafe partial struct bdw { }
    public unsafe partial struct bdx { }
    public unsafe partial struct bdy { }
    public unsafe partial struct beb { }
    public unsafe partial struct bec { }
    public unsafe partial struct bed { }
    public unsafe partial struct bel { }
    public unsafe partial struct ber { }
    public unsafe partial struct bes { }
    public unsafe partial struct beu { }
    public unsafe partial struct bev { }
    public unsafe partial struct bew { }
    public unsafe partial struct bez { }
    public unsafe partial struct bfc { }
    public unsafe partial struct bfd { }
    public unsafe partial struct bfk { }
    public unsafe partial struct bfl { }
    public unsafe partial struct bfm { }
    public unsafe partial struct bfo { }
    public unsafe partial struct bfq { }
    public unsafe partial struct bfs { }
    public unsafe partial struct bfu { }
    public unsafe partial struct bfw { }
    public unsafe partial struct bfy { }
    public unsafe partial struct bga { }
    public unsafe partial struct bgg { }
    public unsafe partial struct bgh { }
    public unsafe partial struct bgi { }
    public unsafe partial struct bgj { }
    public unsafe partial struct bgk { }
    public unsafe partial struct bgl { }
    public unsafe partial struct bgm { }
    public unsafe partial struct bgq { }
    public unsafe partial struct bgr { }
    public unsafe partial struct bgs { }
    public unsafe partial struct bgt { }
    public unsafe partial struct bgu { }
    public unsafe partial struct bgv { }
    public unsafe partial struct bmn { }
    public unsafe partial struct bmz { }
    public unsafe partial struct bnd { }
    public unsafe partial struct bnf { }
    public unsafe partial struct bnj { }
    public unsafe partial struct bnk { }
    public unsafe partial struct bnn { }
    public unsafe partial struct bnp { }
    public unsafe partial struct bnq { }
    public unsafe partial struct bnx { }
    public unsafe partial struct bny { }
    public unsafe partial struct bol { }
    public unsafe partial struct bom { }
    public unsafe partial struct bop { }
    public unsafe partial struct boq { }
    public unsafe partial struct boy { }
    public unsafe partial struct bpg { }
    public unsafe partial struct bpm { }
    public unsafe partial struct bpn { }
    public unsafe partial struct bqe { }
    public unsafe partial struct bqf { }
    public unsafe partial struct bqi { }
    public unsafe partial struct bqm { }
    public unsafe partial struct bqn
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct bqr { }
    public unsafe partial struct bqs { }
    public unsafe partial struct bra { }
    public unsafe partial struct brc { }
    public unsafe partial struct bre { }
    public unsafe partial struct brg { }
    public unsafe partial struct brh { }
    public unsafe partial struct bri { }
    public unsafe partial struct brj { }
    public unsafe partial struct bro { }
    public unsafe partial struct brp { }
    public unsafe partial struct brq { }
    public unsafe partial struct brs { }
    public unsafe partial struct brt { }
    public unsafe partial struct bru { }
    public unsafe partial struct brv { }
    public unsafe partial struct brw { }
    public unsafe partial struct brx { }
    public unsafe partial struct bry { }
    public unsafe partial struct brz { }
    public unsafe partial struct bsa { }
    public unsafe partial struct bsc { }
    public unsafe partial struct btf { }
    public unsafe partial struct btr { }
    public unsafe partial struct bts { }
    public unsafe partial struct btt { }
    public unsafe partial struct btu { }
    public unsafe partial struct buc { }
    public unsafe partial struct bud { }
    public unsafe partial struct bue { }
    public unsafe partial struct buh { }
    public unsafe partial struct bui { }
    public unsafe partial struct bur { }
    public unsafe partial struct bus { }
    public unsafe partial struct but { }
    public unsafe partial struct buw { }
    public unsafe partial struct bvd { }
    public unsafe partial struct bvg { }
    public unsafe partial struct bvk { }
    public unsafe partial struct bvp { }
    public unsafe partial struct bxh { }
    public unsafe partial struct bxk { }
    public unsafe partial struct bxm { }
    public unsafe partial struct bxq { }
    public unsafe partial struct bxt { }
    public unsafe partial struct bxu { }
    public unsafe partial struct bxv
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct bxw { }
    public unsafe partial struct bxx { }
    public unsafe partial struct bxy { }
    public unsafe partial struct bya { }
    public unsafe partial struct byc { }
    public unsafe partial struct bye { }
    public unsafe partial struct byf { }
    public unsafe partial struct byg { }
    public unsafe partial struct byh { }
    public unsafe partial struct byl { }
    public unsafe partial struct bym { }
    public unsafe partial struct byn { }
    public unsafe partial struct byp { }
    public unsafe partial struct byq { }
    public unsafe partial struct byr { }
    public unsafe partial struct bys { }
    public unsafe partial struct byt { }
    public unsafe partial struct byu { }
    public unsafe partial struct byv { }
    public unsafe partial struct byw { }
    public unsafe partial struct byx { }
    public unsafe partial struct byz { }
    public unsafe partial struct bzk { }
    public unsafe partial struct bzl { }
    public unsafe partial struct bzx { }
    public unsafe partial struct bzy { }
    public unsafe partial struct caa { }
    public unsafe partial struct cac { }
    public unsafe partial struct cad
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct cae { }
    public unsafe partial struct cag { }
    public unsafe partial struct cai { }
    public unsafe partial struct caj { }
    public unsafe partial struct cak { }
    public unsafe partial struct cal { }
    public unsafe partial struct cam { }
    public unsafe partial struct can { }
    public unsafe partial struct cao { }
    public unsafe partial struct car { }
    public unsafe partial struct cas { }
    public unsafe partial struct cat { }
    public unsafe partial struct cba { }
    public unsafe partial struct cbb { }
    public unsafe partial struct cbc { }
    public unsafe partial struct cbd { }
    public unsafe partial struct cbe { }
    public unsafe partial struct cbf { }
    public unsafe partial struct cbg { }
    public unsafe partial struct cbh { }
    public unsafe partial struct cbk { }
    public unsafe partial struct cbl { }
    public unsafe partial struct cbm { }
    public unsafe partial struct cbn { }
    public unsafe partial struct cbo { }
    public unsafe partial struct cbp { }
    public unsafe partial struct cbq { }
    public unsafe partial struct cbs { }
    public unsafe partial struct cbw { }
    public unsafe partial struct cby { }
    public unsafe partial struct cbz { }
    public unsafe partial struct cca { }
    public unsafe partial struct ccb { }
    public unsafe partial struct ccc { }
    public unsafe partial struct ccd { }
    public unsafe partial struct ccf { }
    public unsafe partial struct cch { }
    public unsafe partial struct ccj { }
    public unsafe partial struct cck { }
    public unsafe partial struct ccl { }
    public unsafe partial struct cco { }
    public unsafe partial struct ccu { }
    public unsafe partial struct ccv { }
    public unsafe partial struct cda { }
    public unsafe partial struct cdb { }
    public unsafe partial struct cdc { }
    public unsafe partial struct cde { }
    public unsafe partial struct cdi { }
    public unsafe partial struct cdl { }
    public unsafe partial struct cdn { }
    public unsafe partial struct cdo { }
    public unsafe partial struct cdr { }
    public unsafe partial struct cds { }
    public unsafe partial struct cdt
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct cdu { }
    public unsafe partial struct cdv { }
    public unsafe partial struct cdw { }
    public unsafe partial struct cdx { }
    public unsafe partial struct cdz { }
    public unsafe partial struct ceb { }
    public unsafe partial struct ced { }
    public unsafe partial struct cee { }
    public unsafe partial struct cef { }
    public unsafe partial struct ceg { }
    public unsafe partial struct cel { }
    public unsafe partial struct cem { }
    public unsafe partial struct cen { }
    public unsafe partial struct cep { }
    public unsafe partial struct ceq { }
    public unsafe partial struct cer { }
    public unsafe partial struct ces { }
    public unsafe partial struct cet { }
    public unsafe partial struct ceu { }
    public unsafe partial struct cev { }
    public unsafe partial struct cew { }
    public unsafe partial struct cex { }
    public unsafe partial struct cez { }
    public unsafe partial struct cfh { }
    public unsafe partial struct cfj { }
    public unsafe partial struct cfr { }
    public unsafe partial struct chf { }
    public unsafe partial struct chj { }
    public unsafe partial struct chk { }
    public unsafe partial struct chl { }
    public unsafe partial struct chp { }
    public unsafe partial struct chq { }
    public unsafe partial struct chr { }
    namespace chrono
    {
        public unsafe partial struct rk { }
        public unsafe partial struct rl { }
    }
    public unsafe partial struct chu { }
    public unsafe partial struct cia { }
    public unsafe partial struct cib { }
    public unsafe partial struct cic { }
    public unsafe partial struct ciz { }
    public unsafe partial struct cje { }
    public unsafe partial struct cji { }
    public unsafe partial struct cjk { }
    public unsafe partial struct cjn { }
    public unsafe partial struct cjz { }
    public unsafe partial struct ckf { }
    public unsafe partial struct ckj { }
    public unsafe partial struct ckk { }
    public unsafe partial struct ckn { }
    public unsafe partial struct cko { }
    public unsafe partial struct ckp { }
    public unsafe partial struct ckq { }
    public unsafe partial struct ckr { }
    public unsafe partial struct cks { }
    public unsafe partial struct ckt { }
    public unsafe partial struct cku { }
    public unsafe partial struct ckv { }
    public unsafe partial struct ckw { }
    public unsafe partial struct ckx { }
    public unsafe partial struct cky { }
    public unsafe partial struct ckz { }
    public unsafe partial struct cla { }
    public unsafe partial struct clb { }
    public unsafe partial struct cli
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct clj { }
    public unsafe partial struct clk { }
    public unsafe partial struct cll { }
    public unsafe partial struct clm { }
    public unsafe partial struct cln { }
    public unsafe partial struct clo { }
    public unsafe partial struct clp { }
    public unsafe partial struct clq { }
    public unsafe partial struct clr { }
    public unsafe partial struct cls { }
    public unsafe partial struct clt { }
    public unsafe partial struct clu { }
    public unsafe partial struct clv { }
    public unsafe partial struct clw { }
    public unsafe partial struct clx { }
    public unsafe partial struct cnl { }
    public unsafe partial struct cnr { }
    public unsafe partial struct cnv { }
    public unsafe partial struct cnw { }
    public unsafe partial struct coc { }
    public unsafe partial struct cpd { }
    public unsafe partial struct cpo { }
    public unsafe partial struct cpp { }
    public unsafe partial struct cpq { }
    public unsafe partial struct cpr
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct cps { }
    public unsafe partial struct cpv { }
    public unsafe partial struct cqa { }
    public unsafe partial struct cqb { }
    public unsafe partial struct cqf { }
    public unsafe partial struct cqh { }
    public unsafe partial struct cqj { }
    public unsafe partial struct cqn { }
    public unsafe partial struct cqo { }
    public unsafe partial struct cqt { }
    public unsafe partial struct cqy { }
    public unsafe partial struct cqz { }
    public unsafe partial struct crc { }
    public unsafe partial struct cre { }
    public unsafe partial struct crf { }
    public unsafe partial struct crg { }
    public unsafe partial struct crm { }
    public unsafe partial struct crt { }
    public unsafe partial struct crw { }
    public unsafe partial struct crz { }
    public unsafe partial struct csa { }
    public unsafe partial struct csb { }
    public unsafe partial struct csc { }
    public unsafe partial struct csh { }
    public unsafe partial struct csk { }
    public unsafe partial struct csp { }
    public unsafe partial struct csq { }
    public unsafe partial struct csr { }
    public unsafe partial struct css
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct cst { }
    public unsafe partial struct csu { }
    public unsafe partial struct csv { }
    public unsafe partial struct csw { }
    public unsafe partial struct ctd { }
    public unsafe partial struct ctg { }
    public unsafe partial struct cti { }
    public unsafe partial struct ctk { }
    public unsafe partial struct ctm { }
    public unsafe partial struct ctn { }
    public unsafe partial struct ctq { }
    public unsafe partial struct ctr { }
    public unsafe partial struct ctv { }
    public unsafe partial struct cud { }
    public unsafe partial struct cue { }
    public unsafe partial struct cuf { }
    public unsafe partial struct cui { }
    public unsafe partial struct cuj { }
    public unsafe partial struct cuk { }
    public unsafe partial struct cul { }
    public unsafe partial struct cum { }
    public unsafe partial struct cun { }
    public unsafe partial struct cus { }
    public unsafe partial struct cuu { }
    public unsafe partial struct cuv { }
    public unsafe partial struct cuy { }
    public unsafe partial struct cvo { }
    public unsafe partial struct cvp { }
    public unsafe partial struct cvr { }
    public unsafe partial struct cvs { }
    public unsafe partial struct cvt { }
    public unsafe partial struct cvv { }
    public unsafe partial struct cvw { }
    public unsafe partial struct cvx { }
    public unsafe partial struct cvz { }
    public unsafe partial struct cwa { }
    public unsafe partial struct cwb { }
    public unsafe partial struct cwd { }
    public unsafe partial struct cwe { }
    public unsafe partial struct cwf { }
    public unsafe partial struct cwg { }
    public unsafe partial struct cwh { }
    public unsafe partial struct cwi { }
    public unsafe partial struct cwm { }
    public unsafe partial struct cwn { }
    public unsafe partial struct cwo { }
    public unsafe partial struct cwp { }
    public unsafe partial struct cwq { }
    public unsafe partial struct cwr { }
    public unsafe partial struct cws { }
    public unsafe partial struct cwt { }
    public unsafe partial struct cwu { }
    public unsafe partial struct cwv { }
    public unsafe partial struct cww { }
    public unsafe partial struct cwx { }
    public unsafe partial struct cwy { }
    public unsafe partial struct cwz { }
    public unsafe partial struct cxa { }
    public unsafe partial struct cxb { }
    public unsafe partial struct cxc { }
    public unsafe partial struct cxd { }
    public unsafe partial struct cxe { }
    public unsafe partial struct cxf { }
    public unsafe partial struct cxg { }
    public unsafe partial struct cxv { }
    public unsafe partial struct cxw { }
    public unsafe partial struct cxy { }
    public unsafe partial struct cya { }
    public unsafe partial struct cyb { }
    public unsafe partial struct cyc { }
    public unsafe partial struct cyd { }
    public unsafe partial struct cye { }
    public unsafe partial struct cyf { }
    public unsafe partial struct cyg { }
    public unsafe partial struct cyh { }
    public unsafe partial struct cyi { }
    public unsafe partial struct cyj { }
    public unsafe partial struct cyo { }
    public unsafe partial struct cyp { }
    public unsafe partial struct cyq { }
    public unsafe partial struct cyw { }
    public unsafe partial struct cyy { }
    public unsafe partial struct cyz { }
    public unsafe partial struct cza { }
    public unsafe partial struct czb { }
    public unsafe partial struct czc { }
    public unsafe partial struct czd { }
    public unsafe partial struct cze { }
    public unsafe partial struct czf { }
    public unsafe partial struct czw { }
    public unsafe partial struct czx { }
    public unsafe partial struct czy { }
    public unsafe partial struct czz { }
    public unsafe partial struct dab { }
    public unsafe partial struct dac { }
    public unsafe partial struct daf { }
    public unsafe partial struct dak { }
    public unsafe partial struct dal { }
    public unsafe partial struct dan { }
    public unsafe partial struct dav { }
    public unsafe partial struct dax { }
    public unsafe partial struct daz { }
    public unsafe partial struct dbg { }
    public unsafe partial struct dbi { }
    public unsafe partial struct dbp { }
    public unsafe partial struct dbs { }
    public unsafe partial struct dcg { }
    public unsafe partial struct dch { }
    public unsafe partial struct dds { }
    public unsafe partial struct deg
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct deh { }
    public unsafe partial struct del { }
    public unsafe partial struct dem { }
    public unsafe partial struct den { }
    public unsafe partial struct deo { }
    public unsafe partial struct deq { }
    public unsafe partial struct der { }
    public unsafe partial struct dfy { }
    public unsafe partial struct dio { }
    public unsafe partial struct dip { }
    public unsafe partial struct dir { }
    public unsafe partial struct dit { }
    public unsafe partial struct diu { }
    public unsafe partial struct div { }
    public unsafe partial struct diw { }
    public unsafe partial struct diz { }
    public unsafe partial struct djb { }
    public unsafe partial struct djd { }
    public unsafe partial struct djg { }
    public unsafe partial struct dji { }
    public unsafe partial struct djj { }
    public unsafe partial struct djk { }
    public unsafe partial struct djl { }
    public unsafe partial struct djp { }
    public unsafe partial struct djr { }
    public unsafe partial struct djt { }
    public unsafe partial struct dju { }
    public unsafe partial struct djv { }
    public unsafe partial struct djx { }
    public unsafe partial struct dkb { }
    public unsafe partial struct dkd { }
    public unsafe partial struct dkf { }
    public unsafe partial struct dne { }
    public unsafe partial struct dnk { }
    public unsafe partial struct dnr { }
    public unsafe partial struct dns { }
    public unsafe partial struct dnu { }
    public unsafe partial struct dnv { }
    public unsafe partial struct dnw { }
    public unsafe partial struct dnx { }
    public unsafe partial struct dny { }
    public unsafe partial struct dnz { }
    public unsafe partial struct dob { }
    public unsafe partial struct dod { }
    public unsafe partial struct doe { }
    public unsafe partial struct dof { }
    public unsafe partial struct dog { }
    public unsafe partial struct doh { }
    public unsafe partial struct doi { }
    public unsafe partial struct doj { }
    public unsafe partial struct dok { }
    public unsafe partial struct dol { }
    public unsafe partial struct dom { }
    public unsafe partial struct don { }
    public unsafe partial struct doo { }
    public unsafe partial struct dop { }
    public unsafe partial struct doq { }
    public unsafe partial struct dor { }
    public unsafe partial struct dos { }
    public unsafe partial struct dot { }
    public unsafe partial struct dou { }
    public unsafe partial struct dov { }
    public unsafe partial struct dow { }
    public unsafe partial struct dox { }
    public unsafe partial struct dpd { }
    public unsafe partial struct dpf { }
    public unsafe partial struct dph { }
    public unsafe partial struct dpk { }
    public unsafe partial struct dpn { }
    public unsafe partial struct dpr { }
    public unsafe partial struct dps { }
    public unsafe partial struct dpt { }
    public unsafe partial struct dpu { }
    public unsafe partial struct dpv { }
    public unsafe partial struct dpw { }
    public unsafe partial struct dpx { }
    public unsafe partial struct dpy { }
    public unsafe partial struct dpz { }
    public unsafe partial struct dqa { }
    public unsafe partial struct dqb { }
    public unsafe partial struct dqc { }
    public unsafe partial struct dqd { }
    public unsafe partial struct dqe { }
    public unsafe partial struct dqf { }
    public unsafe partial struct dqg { }
    public unsafe partial struct dqh { }
    public unsafe partial struct dqi { }
    public unsafe partial struct dqj { }
    public unsafe partial struct dwd { }
    public unsafe partial struct dwe { }
    public unsafe partial struct dwf { }
    public unsafe partial struct dwg { }
    public unsafe partial struct dwk { }
    public unsafe partial struct dwl { }
    public unsafe partial struct dwm { }
    public unsafe partial struct dwn { }
    public unsafe partial struct dwo { }
    public unsafe partial struct dxf { }
    public unsafe partial struct dxk { }
    public unsafe partial struct dxp { }
    public unsafe partial struct dxq { }
    public unsafe partial struct dxv { }
    public unsafe partial struct dxw { }
    public unsafe partial struct dxy { }
    public unsafe partial struct dya { }
    public unsafe partial struct dyb { }
    public unsafe partial struct dyc { }
    public unsafe partial struct dyd { }
    public unsafe partial struct dye { }
    public unsafe partial struct dyf { }
    public unsafe partial struct dyg { }
    public unsafe partial struct dyh { }
    public unsafe partial struct dyi { }
    public unsafe partial struct dyj { }
    public unsafe partial struct dym { }
    public unsafe partial struct dyo { }
    public unsafe partial struct dyq { }
    public unsafe partial struct dyu { }
    public unsafe partial struct dyx { }
    public unsafe partial struct dyy { }
    public unsafe partial struct dyz { }
    public unsafe partial struct dza { }
    public unsafe partial struct dzb { }
    public unsafe partial struct dzc { }
    public unsafe partial struct dzd { }
    public unsafe partial struct dzv { }
    public unsafe partial struct dzx { }
    public unsafe partial struct eab { }
    public unsafe partial struct eac
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct eaj { }
    public unsafe partial struct eal { }
    public unsafe partial struct ean { }
    public unsafe partial struct eap { }
    public unsafe partial struct eaq { }
    public unsafe partial struct ear { }
    public unsafe partial struct eas { }
    public unsafe partial struct eat { }
    public unsafe partial struct eay { }
    public unsafe partial struct eaz { }
    public unsafe partial struct eba { }
    public unsafe partial struct ebc { }
    public unsafe partial struct ebd { }
    public unsafe partial struct ebe { }
    public unsafe partial struct ebf { }
    public unsafe partial struct ebg { }
    public unsafe partial struct ebh { }
    public unsafe partial struct ebi { }
    public unsafe partial struct ebj { }
    public unsafe partial struct ebk { }
    public unsafe partial struct ebm { }
    public unsafe partial struct ebs { }
    public unsafe partial struct ecw { }
    public unsafe partial struct ecx { }
    public unsafe partial struct ecy { }
    public unsafe partial struct ecz { }
    public unsafe partial struct edz { }
    public unsafe partial struct eea { }
    public unsafe partial struct eed { }
    public unsafe partial struct eee { }
    public unsafe partial struct eel { }
    public unsafe partial struct efc { }
    public unsafe partial struct efd { }
    public unsafe partial struct efe { }
    public unsafe partial struct efr { }
    public unsafe partial struct efs { }
    public unsafe partial struct eft { }
    public unsafe partial struct efu { }
    public unsafe partial struct efv { }
    public unsafe partial struct efw { }
    public unsafe partial struct efx { }
    public unsafe partial struct efy { }
    public unsafe partial struct efz { }
    public unsafe partial struct ega { }
    public unsafe partial struct egb { }
    public unsafe partial struct egc { }
    public unsafe partial struct eha { }
    public unsafe partial struct ehb { }
    public unsafe partial struct ehc { }
    public unsafe partial struct ehd { }
    public unsafe partial struct ehg { }
    public unsafe partial struct ehh { }
    public unsafe partial struct ehi { }
    public unsafe partial struct ehj { }
    public unsafe partial struct ehk { }
    public unsafe partial struct ehl { }
    public unsafe partial struct eho { }
    public unsafe partial struct ehp { }
    public unsafe partial struct ehq { }
    public unsafe partial struct ehr { }
    public unsafe partial struct ehx { }
    public unsafe partial struct ehy { }
    public unsafe partial struct ehz { }
    public unsafe partial struct eia
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct eib { }
    public unsafe partial struct eic { }
    public unsafe partial struct eid { }
    public unsafe partial struct eie { }
    public unsafe partial struct eif { }
    public unsafe partial struct eih { }
    public unsafe partial struct eij { }
    public unsafe partial struct eil { }
    public unsafe partial struct eim { }
    public unsafe partial struct eio { }
    public unsafe partial struct ekd { }
    public unsafe partial struct ekf { }
    public unsafe partial struct ekg { }
    public unsafe partial struct ekh { }
    public unsafe partial struct ekj { }
    public unsafe partial struct ekl { }
    public unsafe partial struct ekm { }
    public unsafe partial struct eko { }
    public unsafe partial struct ekr { }
    public unsafe partial struct ekt { }
    public unsafe partial struct eku { }
    public unsafe partial struct ekz { }
    public unsafe partial struct ela { }
    public unsafe partial struct elh { }
    public unsafe partial struct eli { }
    public unsafe partial struct elj
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct elk { }
    public unsafe partial struct ell { }
    public unsafe partial struct elm { }
    public unsafe partial struct elo { }
    public unsafe partial struct elq { }
    public unsafe partial struct els { }
    public unsafe partial struct elt { }
    public unsafe partial struct elu { }
    public unsafe partial struct elv { }
    public unsafe partial struct ema { }
    public unsafe partial struct emb { }
    public unsafe partial struct emc { }
    public unsafe partial struct eme { }
    public unsafe partial struct emf { }
    public unsafe partial struct emg { }
    public unsafe partial struct emh { }
    public unsafe partial struct emi { }
    public unsafe partial struct emj { }
    public unsafe partial struct emk { }
    public unsafe partial struct eml { }
    public unsafe partial struct emm { }
    public unsafe partial struct emo { }
    public unsafe partial struct emu { }
    public unsafe partial struct emv { }
    public unsafe partial struct emz { }
    public unsafe partial struct eom { }
    public unsafe partial struct eot { }
    public unsafe partial struct eow { }
    public unsafe partial struct eoy { }
    public unsafe partial struct epb { }
    public unsafe partial struct epd { }
    public unsafe partial struct epj { }
    public unsafe partial struct epk { }
    public unsafe partial struct epl
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct epm { }
    public unsafe partial struct epn { }
    public unsafe partial struct epo { }
    public unsafe partial struct epp { }
    public unsafe partial struct epr { }
    public unsafe partial struct ept { }
    public unsafe partial struct epv { }
    public unsafe partial struct epw { }
    public unsafe partial struct epx { }
    public unsafe partial struct epy { }
    public unsafe partial struct epz { }
    public unsafe partial struct eqe { }
    public unsafe partial struct eqf { }
    public unsafe partial struct eqg { }
    public unsafe partial struct eqi { }
    public unsafe partial struct eqj { }
    public unsafe partial struct eqk { }
    public unsafe partial struct eql { }
    public unsafe partial struct eqm { }
    public unsafe partial struct eqn { }
    public unsafe partial struct eqo { }
    public unsafe partial struct eqq { }
    public unsafe partial struct eqr { }
    public unsafe partial struct eqt { }
    public unsafe partial struct error_category { }
    public unsafe partial struct error_code { }
    public unsafe partial struct error_condition { }
    public unsafe partial struct eup { }
    public unsafe partial struct evf { }
    public unsafe partial struct evi { }
    public unsafe partial struct ewf { }
    public unsafe partial struct ewg { }
    public unsafe partial struct ewh { }
    public unsafe partial struct exc { }
    public unsafe partial struct exception_ptr { }
    public unsafe partial struct exe { }
    public unsafe partial struct exh { }
    public unsafe partial struct fca { }
    public unsafe partial struct fcb { }
    public unsafe partial struct fcc { }
    public unsafe partial struct fco { }
    public unsafe partial struct fcq { }
    public unsafe partial struct fcs { }
    public unsafe partial struct fek { }
    public unsafe partial struct fel { }
    public unsafe partial struct fen { }
    public unsafe partial struct ffe { }
    namespace filesystem
    {
        public unsafe partial struct file_status { }
    }
    public unsafe partial struct fqq { }
    public unsafe partial struct frh { }
    public unsafe partial struct fsd { }
    public unsafe partial struct fsg { }
    public unsafe partial struct fsm { }
    public unsafe partial struct fsq { }
    public unsafe partial struct fst { }
    public unsafe partial struct fsz { }
    public unsafe partial struct ftb { }
    public unsafe partial struct ftc { }
    public unsafe partial struct ftj { }
    public unsafe partial struct ftl { }
    public unsafe partial struct ftm { }
    public unsafe partial struct fto { }
    public unsafe partial struct ftp { }
    public unsafe partial struct ftq { }
    public unsafe partial struct ftr { }
    public unsafe partial struct fts { }
    public unsafe partial struct ftt { }
    public unsafe partial struct ftu { }
    public unsafe partial struct ftv { }
    public unsafe partial struct ftw { }
    public unsafe partial struct fty { }
    public unsafe partial struct ftz { }
    public unsafe partial struct fua { }
    public unsafe partial struct fub { }
    public unsafe partial struct fuc { }
    public unsafe partial struct fug { }
    public unsafe partial struct fuj { }
    public unsafe partial struct fuk { }
    public unsafe partial struct ful { }
    public unsafe partial struct fum { }
    public unsafe partial struct fun { }
    public unsafe partial struct fup { }
    public unsafe partial struct fuq { }
    public unsafe partial struct fut { }
    public unsafe partial struct fuu { }
    public unsafe partial struct fuv { }
    public unsafe partial struct fvb { }
    public unsafe partial struct fvc { }
    public unsafe partial struct fvd { }
    public unsafe partial struct fve { }
    public unsafe partial struct fvf { }
    public unsafe partial struct fvg { }
    public unsafe partial struct fvh { }
    public unsafe partial struct fvi { }
    public unsafe partial struct fvj { }
    public unsafe partial struct fvl { }
    public unsafe partial struct fvo { }
    public unsafe partial struct fvp { }
    public unsafe partial struct fvv { }
    public unsafe partial struct fvw { }
    public unsafe partial struct fvy { }
    public unsafe partial struct fvz { }
    public unsafe partial struct fwa { }
    public unsafe partial struct fwd { }
    public unsafe partial struct fwf { }
    public unsafe partial struct fwh { }
    public unsafe partial struct fwi { }
    public unsafe partial struct fwj { }
    public unsafe partial struct fwk { }
    public unsafe partial struct fwl { }
    public unsafe partial struct fwn { }
    public unsafe partial struct fwo { }
    public unsafe partial struct fwq { }
    public unsafe partial struct fwr { }
    public unsafe partial struct fws { }
    public unsafe partial struct fwt { }
    public unsafe partial struct fwu { }
    public unsafe partial struct fwv { }
    public unsafe partial struct fww { }
    public unsafe partial struct fxc { }
    public unsafe partial struct fxe { }
    public unsafe partial struct fxi { }
    public unsafe partial struct fxj { }
    public unsafe partial struct gbg { }
    public unsafe partial struct gbh { }
    public unsafe partial struct ges { }
    public unsafe partial struct gex { }
    public unsafe partial struct gey { }
    public unsafe partial struct gfd { }
    public unsafe partial struct gfe { }
    public unsafe partial struct gfg { }
    public unsafe partial struct gfj { }
    public unsafe partial struct gfk { }
    public unsafe partial struct gfn { }
    public unsafe partial struct gfp { }
    public unsafe partial struct gfq { }
    public unsafe partial struct gfr { }
    public unsafe partial struct gfs { }
    public unsafe partial struct gft { }
    public unsafe partial struct gga { }
    public unsafe partial struct gge { }
    public unsafe partial struct ggf { }
    public unsafe partial struct ggg { }
    public unsafe partial struct ggp { }
    public unsafe partial struct ggq { }
    public unsafe partial struct ggr { }
    public unsafe partial struct ggt { }
    public unsafe partial struct ggu { }
    public unsafe partial struct ggv { }
    public unsafe partial struct ghd { }
    public unsafe partial struct ght { }
    public unsafe partial struct ghv { }
    public unsafe partial struct ghw { }
    public unsafe partial struct ghx { }
    public unsafe partial struct ghy { }
    public unsafe partial struct ghz { }
    public unsafe partial struct gia { }
    public unsafe partial struct gib { }
    public unsafe partial struct gif { }
    public unsafe partial struct gig { }
    public unsafe partial struct gih { }
    public unsafe partial struct gii { }
    public unsafe partial struct gij { }
    public unsafe partial struct gik { }
    public unsafe partial struct gko { }
    public unsafe partial struct gkp { }
    public unsafe partial struct gkw { }
    public unsafe partial struct gkx { }
    public unsafe partial struct gky { }
    public unsafe partial struct gla { }
    public unsafe partial struct glf { }
    public unsafe partial struct gli { }
    public unsafe partial struct gln { }
    public unsafe partial struct glq { }
    public unsafe partial struct glt { }
    public unsafe partial struct glu { }
    public unsafe partial struct glx { }
    public unsafe partial struct gly { }
    public unsafe partial struct glz { }
    public unsafe partial struct gma
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct gmb { }
    public unsafe partial struct gmc { }
    public unsafe partial struct gmd
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct gme { }
    public unsafe partial struct gmf { }
    public unsafe partial struct gmg { }
    public unsafe partial struct gmh { }
    public unsafe partial struct gmj { }
    public unsafe partial struct gmk { }
    public unsafe partial struct gmm { }
    public unsafe partial struct gmo { }
    public unsafe partial struct gmq { }
    public unsafe partial struct gmr { }
    public unsafe partial struct gms { }
    public unsafe partial struct gmu { }
    public unsafe partial struct gmw { }
    public unsafe partial struct gmy { }
    public unsafe partial struct gmz { }
    public unsafe partial struct gna { }
    public unsafe partial struct gnb { }
    public unsafe partial struct gnc { }
    public unsafe partial struct gnd { }
    public unsafe partial struct gnk { }
    public unsafe partial struct gnl { }
    public unsafe partial struct gnm { }
    public unsafe partial struct gno { }
    public unsafe partial struct gnp { }
    public unsafe partial struct gnq { }
    public unsafe partial struct gns { }
    public unsafe partial struct gnt { }
    public unsafe partial struct gnu { }
    public unsafe partial struct gnv { }
    public unsafe partial struct gnw { }
    public unsafe partial struct gnx { }
    public unsafe partial struct gny { }
    public unsafe partial struct gnz { }
    public unsafe partial struct goa { }
    public unsafe partial struct gob { }
    public unsafe partial struct goc { }
    public unsafe partial struct god { }
    public unsafe partial struct goe { }
    public unsafe partial struct gof { }
    public unsafe partial struct gog { }
    public unsafe partial struct goh { }
    public unsafe partial struct goj { }
    public unsafe partial struct gok { }
    public unsafe partial struct gon { }
    public unsafe partial struct goo { }
    public unsafe partial struct gow { }
    public unsafe partial struct gpo { }
    public unsafe partial struct gps { }
    public unsafe partial struct gpv { }
    public unsafe partial struct gpy { }
    public unsafe partial struct gqa { }
    public unsafe partial struct gqb { }
    public unsafe partial struct gqc { }
    public unsafe partial struct gqd { }
    public unsafe partial struct gqh { }
    public unsafe partial struct gqi { }
    public unsafe partial struct gqj { }
    namespace gqx
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct grc { }
    public unsafe partial struct gre { }
    public unsafe partial struct grg { }
    public unsafe partial struct grj { }
    public unsafe partial struct grl { }
    public unsafe partial struct grr { }
    public unsafe partial struct grw { }
    public unsafe partial struct grx { }
    public unsafe partial struct gry { }
    public unsafe partial struct gsb { }
    public unsafe partial struct gsc { }
    public unsafe partial struct gsd { }
    public unsafe partial struct gsf { }
    public unsafe partial struct gsi { }
    public unsafe partial struct gsn { }
    public unsafe partial struct gsp { }
    public unsafe partial struct gsr { }
    public unsafe partial struct gst { }
    public unsafe partial struct gsv { }
    public unsafe partial struct gsw { }
    public unsafe partial struct gsx { }
    public unsafe partial struct gsy { }
    public unsafe partial struct gsz { }
    public unsafe partial struct gta { }
    public unsafe partial struct gti { }
    public unsafe partial struct gtk { }
    public unsafe partial struct gtl { }
    public unsafe partial struct gtm { }
    public unsafe partial struct gto { }
    public unsafe partial struct gtq { }
    public unsafe partial struct gtr { }
    public unsafe partial struct gts { }
    public unsafe partial struct gtt { }
    public unsafe partial struct gtw { }
    public unsafe partial struct gtx { }
    public unsafe partial struct gty { }
    public unsafe partial struct gua { }
    public unsafe partial struct gub { }
    public unsafe partial struct guc { }
    public unsafe partial struct gue { }
    public unsafe partial struct guf { }
    public unsafe partial struct gug { }
    public unsafe partial struct guj { }
    public unsafe partial struct guk { }
    public unsafe partial struct gum { }
    public unsafe partial struct gun
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct gur { }
    public unsafe partial struct gus { }
    public unsafe partial struct guv { }
    public unsafe partial struct guw { }
    public unsafe partial struct gux { }
    public unsafe partial struct gvb { }
    public unsafe partial struct gvc { }
    public unsafe partial struct gvd
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct gve { }
    public unsafe partial struct gvf { }
    public unsafe partial struct gvg { }
    public unsafe partial struct gvi { }
    public unsafe partial struct gvk { }
    public unsafe partial struct gvm { }
    public unsafe partial struct gvo { }
    public unsafe partial struct gvp { }
    public unsafe partial struct gvq { }
    public unsafe partial struct gvr { }
    public unsafe partial struct gvs { }
    public unsafe partial struct gvt { }
    public unsafe partial struct gvu { }
    public unsafe partial struct gvz { }
    public unsafe partial struct gwa { }
    public unsafe partial struct gwb { }
    public unsafe partial struct gwd { }
    public unsafe partial struct gwe { }
    public unsafe partial struct gwf { }
    public unsafe partial struct gwg { }
    public unsafe partial struct gwh { }
    public unsafe partial struct gwi { }
    public unsafe partial struct gwj { }
    public unsafe partial struct gwk { }
    public unsafe partial struct gwl { }
    public unsafe partial struct gwn { }
    public unsafe partial struct gwp { }
    public unsafe partial struct gwq { }
    public unsafe partial struct gwr { }
    public unsafe partial struct gws { }
    public unsafe partial struct gwt { }
    public unsafe partial struct gwu { }
    public unsafe partial struct gwv { }
    public unsafe partial struct gww { }
    public unsafe partial struct gwx { }
    public unsafe partial struct gwy { }
    public unsafe partial struct gxa { }
    public unsafe partial struct gxc { }
    public unsafe partial struct gxe { }
    public unsafe partial struct gyc { }
    public unsafe partial struct gyd { }
    public unsafe partial struct gye
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct gyf { }
    public unsafe partial struct gyg { }
    public unsafe partial struct gyi { }
    public unsafe partial struct gyj { }
    public unsafe partial struct gyk { }
    public unsafe partial struct gyl { }
    public unsafe partial struct gyq { }
    public unsafe partial struct gyr { }
    public unsafe partial struct gyu { }
    public unsafe partial struct gyv { }
    public unsafe partial struct gyw { }
    public unsafe partial struct gyx { }
    public unsafe partial struct gyy { }
    public unsafe partial struct gzh { }
    public unsafe partial struct gzi { }
    public unsafe partial struct gzj { }
    public unsafe partial struct gzk { }
    public unsafe partial struct gzm { }
    public unsafe partial struct gzr { }
    public unsafe partial struct gzs { }
    public unsafe partial struct gzt { }
    public unsafe partial struct gzu { }
    public unsafe partial struct gzv
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct gzw { }
    public unsafe partial struct gzx { }
    public unsafe partial struct gzy { }
    public unsafe partial struct gzz { }
    public unsafe partial struct hac { }
    public unsafe partial struct hae { }
    public unsafe partial struct hag { }
    public unsafe partial struct hai { }
    public unsafe partial struct haj { }
    public unsafe partial struct hak { }
    public unsafe partial struct hal { }
    public unsafe partial struct ham { }
    public unsafe partial struct han { }
    public unsafe partial struct hao { }
    public unsafe partial struct has { }
    public unsafe partial struct hat { }
    public unsafe partial struct hau { }
    public unsafe partial struct haw { }
    public unsafe partial struct hax { }
    public unsafe partial struct hay { }
    public unsafe partial struct haz { }
    public unsafe partial struct hba { }
    public unsafe partial struct hbb { }
    public unsafe partial struct hbc { }
    public unsafe partial struct hbd { }
    public unsafe partial struct hbe { }
    public unsafe partial struct hbh { }
    public unsafe partial struct hbl { }
    public unsafe partial struct hbn { }
    public unsafe partial struct hbp { }
    public unsafe partial struct hbu { }
    public unsafe partial struct hby { }
    public unsafe partial struct hbz { }
    public unsafe partial struct hca { }
    public unsafe partial struct hce { }
    public unsafe partial struct hcf { }
    public unsafe partial struct hcg { }
    public unsafe partial struct hcj { }
    public unsafe partial struct hck { }
    public unsafe partial struct hcn { }
    public unsafe partial struct hcp { }
    public unsafe partial struct hdt { }
    public unsafe partial struct hdy { }
    public unsafe partial struct hel { }
    public unsafe partial struct hev { }
    public unsafe partial struct hfb { }
    public unsafe partial struct hfc { }
    public unsafe partial struct hfe { }
    public unsafe partial struct hfh { }
    public unsafe partial struct hfj { }
    public unsafe partial struct hfm { }
    public unsafe partial struct hfn { }
    public unsafe partial struct hfo
    {
        public unsafe partial struct _Range_eraser { }
    }
    public unsafe partial struct hfp { }
    public unsafe partial struct hfq { }
    public unsafe partial struct hfr { }
    public unsafe partial struct hft { }
    public unsafe partial struct hfv { }
    public unsafe partial struct hfx { }
    public unsafe partial struct hfy { }
    public unsafe partial struct hfz { }
    public unsafe partial struct hga { }
    public unsafe partial struct hgf { }
    public unsafe partial struct hgg { }
    public unsafe partial struct hgh { }
    public unsafe partial struct hgj { }
    public unsafe partial struct hgk { }
    public unsafe partial struct hgl { }
    public unsafe partial struct hgm { }
    public unsafe partial struct hgn { }
    public unsafe partial struct hgo { }
    public unsafe partial struct hgp { }
    public unsafe partial struct hgr { }
    public unsafe partial struct hgs { }
    public unsafe partial struct hgu { }
    public unsafe partial struct hha { }
    namespace hq
    {
        namespace __l2
        {
            public unsafe partial struct oc { }
        }
    }
    namespace ht
    {
        namespace __l2
        {
            public unsafe partial struct awo { }
        }
    }
    public unsafe partial struct identity { }
    public unsafe partial struct in_place_t { }
    namespace iu
    {
        namespace __l3
        {
            public unsafe partial struct bgp { }
        }
    }
    namespace iy
    {
        namespace __l2
        {
            public unsafe partial struct oe { }
        }
    }
    namespace jb
    {
        namespace __l2
        {
            public unsafe partial struct of { }
        }
    }
    namespace je
    {
        namespace __l2
        {
            public unsafe partial struct nv { }
        }
    }
    /// <summary>
    /// Only memory_order_relaxed is declared, and it takes the value 0 as the first member;
    /// std::memory_order also defines consume, acquire, release, acq_rel and seq_cst, none of which
    /// can be named through this stub.
    /// </summary>
    public enum memory_order : int { memory_order_relaxed }
    public unsafe partial struct mr { }
    public unsafe partial struct mu { }
    public unsafe partial struct mw { }
    public unsafe partial struct nullopt_t { }
    public unsafe partial struct oj { }
    public unsafe partial struct ok { }
    public unsafe partial struct op { }
    public unsafe partial struct oy { }
    public unsafe partial struct oz { }
    public unsafe partial struct pe { }
    public unsafe partial struct pg { }
    public unsafe partial struct piecewise_construct_t { }
    public unsafe partial struct qp { }
    public unsafe partial struct qq { }
    public unsafe partial struct qt { }
    public unsafe partial struct ra
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    namespace ranges
    {
        public unsafe partial struct akj { }
        public unsafe partial struct akm
        {
            public unsafe partial struct _Iterator { }
        }
        public unsafe partial struct aks
        {
            public unsafe partial struct akt { }
        }
        public unsafe partial struct akv { }
        public unsafe partial struct aky { }
        public unsafe partial struct alj { }
        public unsafe partial struct alk { }
        public unsafe partial struct amk { }
        public unsafe partial struct bmm { }
        public unsafe partial struct bmp
        {
            public unsafe partial struct _Iterator { }
        }
        public unsafe partial struct bmy { }
        public unsafe partial struct bno { }
        public unsafe partial struct bnr { }
        public unsafe partial struct bns
        {
            public unsafe partial struct gpm { }
        }
        public unsafe partial struct bnw { }
        public unsafe partial struct bnz
        {
            public unsafe partial struct _Iterator { }
        }
        public unsafe partial struct bob { }
        public unsafe partial struct boc
        {
            public unsafe partial struct gpw { }
        }
        public unsafe partial struct box { }
        public unsafe partial struct bpb { }
        public unsafe partial struct bpy { }
        public unsafe partial struct bqc { }
        public unsafe partial struct bqd { }
        public unsafe partial struct bzh { }
        public unsafe partial struct bzn
        {
            public unsafe partial struct bzo { }
        }
        public unsafe partial struct bzq { }
        public unsafe partial struct bzt
        {
            public unsafe partial struct bzu { }
        }
        public unsafe partial struct bzw { }
        public unsafe partial struct cau { }
        public unsafe partial struct cav { }
        public unsafe partial struct cct { }
        public unsafe partial struct ccw
        {
            public unsafe partial struct ccx { }
        }
        public unsafe partial struct ccz { }
        public unsafe partial struct cdf { }
        public unsafe partial struct cir { }
        public unsafe partial struct cjb
        {
            public unsafe partial struct _Iterator { }
        }
        public unsafe partial struct cjm { }
        public unsafe partial struct cjo
        {
            public unsafe partial struct fsr { }
        }
        public unsafe partial struct cjy { }
        public unsafe partial struct cka { }
        public unsafe partial struct ckb
        {
            public unsafe partial struct ech { }
        }
        public unsafe partial struct cld { }
        public unsafe partial struct cne { }
        public unsafe partial struct cnf { }
        public unsafe partial struct cnj { }
        public unsafe partial struct cpm { }
        public unsafe partial struct cpz { }
        public unsafe partial struct cqc
        {
            public unsafe partial struct eou { }
        }
        public unsafe partial struct cry { }
        public unsafe partial struct dnd { }
        public unsafe partial struct dnh
        {
            public unsafe partial struct _Iterator { }
        }
        public unsafe partial struct dnn
        {
            public unsafe partial struct dno { }
        }
        public unsafe partial struct dnq { }
        public unsafe partial struct dnt { }
        public unsafe partial struct dpb { }
        public unsafe partial struct dpc { }
        public unsafe partial struct dxj { }
        public unsafe partial struct dxm
        {
            public unsafe partial struct _Iterator { }
        }
        public unsafe partial struct dxr
        {
            public unsafe partial struct dxs { }
        }
        public unsafe partial struct dxu { }
        public unsafe partial struct dxx { }
        public unsafe partial struct dyk { }
        public unsafe partial struct dyl { }
        public unsafe partial struct eck
        {
            public unsafe partial struct ecl { }
        }
        public unsafe partial struct edg { }
        public unsafe partial struct edh { }
        public unsafe partial struct edi
        {
            public unsafe partial struct _Iterator { }
        }
        public unsafe partial struct eej { }
        public unsafe partial struct eek { }
        public unsafe partial struct efk { }
        public unsafe partial struct gen { }
        public unsafe partial struct ger { }
        public unsafe partial struct gev
        {
            public unsafe partial struct _Iterator { }
        }
        public unsafe partial struct gez
        {
            public unsafe partial struct gfa { }
        }
        public unsafe partial struct gfc { }
        public unsafe partial struct gfi { }
        public unsafe partial struct gfl { }
        public unsafe partial struct gfm
        {
            public unsafe partial struct ghr { }
        }
        public unsafe partial struct gfx { }
        public unsafe partial struct ggd { }
        public unsafe partial struct ggn { }
        public unsafe partial struct ggo { }
        public unsafe partial struct pu { }
        public unsafe partial struct qo { }
        public unsafe partial struct qr
        {
            public unsafe partial struct bxi { }
        }
        public unsafe partial struct tv { }
    }
    public unsafe partial struct rb
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct rf { }
    public unsafe partial struct rm { }
    public unsafe partial struct rr { }
    public unsafe partial struct ru { }
    public unsafe partial struct rv { }
    public unsafe partial struct rz { }
    public unsafe partial struct sa { }
    public unsafe partial struct sb { }
    public unsafe partial struct sd { }
    public unsafe partial struct sf { }
    public unsafe partial struct sj { }
    public unsafe partial struct sq { }
    public unsafe partial struct sr { }
    public unsafe partial struct stop_source { }
    public unsafe partial struct stop_token { }
    public unsafe partial struct sy { }
    public unsafe partial struct tb { }
    public unsafe partial struct tj { }
    public unsafe partial struct tq { }
    public unsafe partial struct tr { }
    public unsafe partial struct ts { }
    public unsafe partial struct tx { }
    public unsafe partial struct tz { }
    public unsafe partial struct ua { }
    public unsafe partial struct ud { }
    public unsafe partial struct uf { }
    public unsafe partial struct ui { }
    public unsafe partial struct ur { }
    public unsafe partial struct uu { }
    public unsafe partial struct uy
    {
        public unsafe partial struct _Reallocation_guard2 { }
    }
    public unsafe partial struct uz { }
    public unsafe partial struct vg { }
    public unsafe partial struct vr { }
    public unsafe partial struct yc { }
    public unsafe partial struct yd { }
    public unsafe partial struct ye { }
    public unsafe partial struct yh { }
    public unsafe partial struct yi { }
    public unsafe partial struct yk { }
    public unsafe partial struct yl { }
    public unsafe partial struct ym { }
    public unsafe partial struct yn { }
    public unsafe partial struct yo { }
    public unsafe partial struct yw { }
    public unsafe partial struct yx
    {
        public unsafe partial struct yy { }
    }
    public unsafe partial struct zd { }
    public unsafe partial struct ze { }
    public unsafe partial struct zf { }
    public unsafe partial struct zg { }
    public unsafe partial struct zh { }
    public unsafe partial struct zi { }
    public unsafe partial struct zj { }
    public unsafe partial struct zm { }
    public unsafe partial struct zn { }
    public unsafe partial struct zo { }
    public unsafe partial struct zp { }
    public unsafe partial struct zr { }
    public unsafe partial struct zs { }
    public unsafe partial struct zu { }
    public unsafe partial struct zv { }
    public unsafe partial struct zx { }
    public unsafe partial struct zz { }
}
