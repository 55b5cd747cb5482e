// Stand-in for the dTree tree script that Shop.CategoryTree() writes for (new dTree('d'), d.add, d.openAll,
// d.closeAll, document.write(d)); the original script is not in the sources. Draws the nodes as an indented list.
function dTree(name) { this.name = name; this.nodes = []; }
dTree.prototype.add = function (id, pid, name, url) { this.nodes.push({ id: id, pid: pid, name: name }); };
dTree.prototype.openAll = function () { };
dTree.prototype.closeAll = function () { };
dTree.prototype.toString = function () {
	var self = this;
	function draw(pid, depth) {
		var s = '';
		for (var i = 0; i < self.nodes.length; i++) {
			var n = self.nodes[i];
			if (n.pid == pid) s += '<div style="padding-left:' + depth * 20 + 'px">' + n.name + '</div>' + draw(n.id, depth + 1);
		}
		return s;
	}
	return draw(-1, 0);
};
